using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds a reference to a button set in the Inspector.
/// </summary>
public class AchievementsButton : MonoBehaviour {

    public Button achButton;

}
