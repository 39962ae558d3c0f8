/*
 * Shows either this lock object or its sibling named Stars, depending on whether a PlayerPrefs key
 * for the preceding level exists. The length of the parent's name decides which key scheme is
 * checked.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelLocked : MonoBehaviour
{

    private Transform Stars = null;

    /// <summary>
    /// Requires a sibling named Stars, or Stars is still null when SetActive is reached below.
    /// </summary>
    void Awake()
    {
        foreach (Transform item in transform.parent)
        {
            if (item.name == "Stars")
            {
                Stars = item;
                break;
            }
        }
        if (isPreviousUnlocked(transform.parent.name))
        {
            Stars.gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            Stars.gameObject.SetActive(false);

        }

    }
    /// <summary>
    /// Ignores levelName and reads the parent's name. The last two characters give the level
    /// number, lowered by one except for level 1. An 11-character name ending 07 checks
    /// Levelno4006. Because the first test catches lengths of 11 and up, the second handles only 9
    /// and 10. Names under 3 characters are parsed whole, and lengths 3 to 8 return false.
    /// </summary>
    bool isPreviousUnlocked(string levelName)
    {

        if (transform.parent.name.Length > 10)
        {
            var s = int.Parse(transform.parent.name.Substring(transform.parent.name.Length - 2));
            if (s != 1)
            {
                s -= 1;
            }
            if (PlayerPrefs.HasKey("Levelno40" + s.ToString("00")))
            {
                return true;

            }
            else

                return false;
        }
        else if ((transform.parent.name.Length > 8) && (transform.parent.name.Length < 12))
        {
            int s =int.Parse(transform.parent.name.Substring(transform.parent.name.Length - 2));
            if (s != 1)
            {
                s -= 1;
            }
            if (PlayerPrefs.HasKey("Level10" + s.ToString("00")))
            {
                return true;

            }
            else

                return false;
        }
        else if (transform.parent.name.Length < 3)
        {
            int s =int.Parse(transform.parent.name);
            if (s != 1)
            {
                s -= 1;
            }
            if (PlayerPrefs.HasKey(s.ToString()))
            {
                return true;

            }
            else

                return false;
        }

        return false;
    }
}
