using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// On the level complete panel. Each time the panel shows, the level is stored as completed with
/// the stars earned, and 100 coins a star are added.
/// </summary>
public class Stars : MonoBehaviour
{
    public GameObject[] stars;
    public Text coinsText;
    int coins;

    void OnEnable()
    {
        string level = SceneManager.GetActiveScene().name;
        // One star for clearing the level and one for each shot left.
        int earned = Mathf.Min(1 + FindObjectOfType<GameManager>().currentShot, stars.Length);
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].SetActive(i < earned);
        }

        // LevelUnlock and LevelLocked read the level's own key; LevelStars reads "Stars" + level.
        PlayerPrefs.SetInt(level, 1);
        if (PlayerPrefs.GetInt("Stars" + level) < earned)
        {
            PlayerPrefs.SetInt("Stars" + level, earned);
        }

        coins = earned * 100;
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + coins);
        coinsText.text = coins.ToString();
    }

    public void RewardDoubleCoins()
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + coins);
    }
}
