/*
 * Activates the first N Stars objects, with N read from the saved "Stars"+parent-name count. It
 * does nothing when that key is absent.
 */
using UnityEngine;

public class LevelStars : MonoBehaviour
{
    public GameObject[] Stars;
    void Awake()
    {
        if (PlayerPrefs.HasKey("Stars" + transform.parent.name))
        {
            var earned = PlayerPrefs.GetInt("Stars" + transform.parent.name);
            for (int i = earned; i > 0; i--)
            {
                Stars[i - 1].SetActive(true);
            }
        }
    }
}
