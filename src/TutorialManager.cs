using UnityEngine;

/// <summary>
/// In Level1. The first shot ends the tutorial: its hints hide, and InGameUI hides them from then on.
/// </summary>
public class TutorialManager : MonoBehaviour
{
    public GameObject[] hints;

    public void RegisterBullet()
    {
        PlayerPrefs.SetInt("Tutorial", 1);
        foreach (GameObject a in hints)
        {
            a.SetActive(false);
        }
    }
}
