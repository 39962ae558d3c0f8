using UnityEngine;

public class LevelStars : MonoBehaviour
{
    public GameObject[] Stars;
    void Awake()
    {
        // Example key: "StarsLevel3". A count above Stars.Length throws.
        if (PlayerPrefs.HasKey("Stars" + transform.parent.transform.name))
        {
            var z = PlayerPrefs.GetInt("Stars" + transform.parent.transform.name);
            for (int i = z; i > 0; i--)
            {
                Stars[i - 1].SetActive(true);
            }
        }
    }
}
