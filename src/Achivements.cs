/// <summary>
/// Holds string identifiers for achievements tied to clearing levels 5 through 150, plus one
/// leaderboard identifier. As compile-time constants, their literal values are inlined into calling
/// code. They are not declared in level order, so look each one up by name.
/// </summary>
public static class Achivements{
    
    public const string achievement_clear_45th_level = "ACHIEVEMENT_ID_CLEAR_45TH_LEVEL";
    public const string achievement_clear_120th_level = "ACHIEVEMENT_ID_CLEAR_120TH_LEVEL";
    public const string achievement_clear_80th_level = "ACHIEVEMENT_ID_CLEAR_80TH_LEVEL";
    public const string achievement_clear_60th_level = "ACHIEVEMENT_ID_CLEAR_60TH_LEVEL";
    public const string achievement_clear_100th_level = "ACHIEVEMENT_ID_CLEAR_100TH_LEVEL";
    public const string achievement_clear_15th_level = "ACHIEVEMENT_ID_CLEAR_15TH_LEVEL";
    public const string achievement_clear_25th_level = "ACHIEVEMENT_ID_CLEAR_25TH_LEVEL";
    public const string achievement_clear_5th_level = "ACHIEVEMENT_ID_CLEAR_5TH_LEVEL";
    public const string achievement_clear_150th_level = "ACHIEVEMENT_ID_CLEAR_150TH_LEVEL";
    public const string leaderboard_top_players = "LEADERBOARD_ID_TOP_PLAYERS";

}
