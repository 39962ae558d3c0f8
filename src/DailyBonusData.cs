using UnityEngine;

/// <summary>
/// Sprites for one reward day, created as an asset from the Create menu.
/// </summary>
[CreateAssetMenu(fileName = "DailyBonusData", menuName = "DailyBonus")]
public class DailyBonusData : ScriptableObject
{

    /// <summary>
    /// Hides the inherited Object.name member, so the compiler gives a warning about the hidden
    /// member.
    /// </summary>
    public string name;
    public Sprite selectedImage;
    public Sprite unselectedImage;
}
