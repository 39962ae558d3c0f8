/*
 * Enables this level button and whitens its image and text when the previous level's PlayerPrefs
 * int is 1. Otherwise it disables the button and blackens both.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUnlock : MonoBehaviour
{
    public GameObject PreviousLevel;
    public Text previousetxt;
   

    void Start()
    {
        // Levels.Awake sets PreviousLevel for every button except the first.
        if (PlayerPrefs.GetInt(PreviousLevel.name) == 1)
        {
            GetComponent<ButtonScript>().enabled = true;
            GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            previousetxt.color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            GetComponent<ButtonScript>().enabled = false;
            GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
            previousetxt.color = new Color(0f, 0f, 0f, 1f);
        }
    }
}
