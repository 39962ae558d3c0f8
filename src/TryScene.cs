using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// In WeaponsTest: shows the weapon or character picked in the menu's shops, and goes back to them.
/// </summary>
public class TryScene : MonoBehaviour
{
    public GameObject[] weapons;
    public GameObject[] characters;

    void Start()
    {
        // The key of the shop that was not used is 0, so the default one shows.
        for (int i = 0; i < weapons.Length; i++)
        {
            weapons[i].SetActive(i == PlayerPrefs.GetInt("TryWeapon"));
        }
        for (int i = 0; i < characters.Length; i++)
        {
            characters[i].SetActive(i == PlayerPrefs.GetInt("TryCharacter"));
        }
    }

    /// <summary>
    /// MainMenu.Awake reads DemoTapped with TryWeapon or TryCharacter to reopen the shop.
    /// </summary>
    public void OnClickGoBack()
    {
        PlayerPrefs.SetInt("trymode", 0);
        PlayerPrefs.SetInt("DemoTapped", 1);
        PlayerPrefs.SetInt("MenuTapped", 0);
        SceneManager.LoadScene("MainMenu");
    }
}
