/// <summary>
/// Declares no named values, so a ServerState comes only from a cast integer.
/// </summary>
public enum ServerState
{
}
