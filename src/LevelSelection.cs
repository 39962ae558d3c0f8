/*
 * Listens to the shared ButtonScript.buttonDown event while enabled and saves the sender's string
 * form under LevelName. It then hides this menu and shows the Loading object, which loads that
 * scene.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
    public GameObject Loading;
    void OnEnable()
    {
        // Pairing this with OnDisable stops a hidden menu from reacting to presses.
        ButtonScript.buttonDown += buttonDown;
    }
    void OnDisable()
    {
        ButtonScript.buttonDown -= buttonDown;
    }


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void buttonDown(object obj, System.EventArgs args)
    {
        if (obj.ToString().Contains("Level"))
        {
            PlayerPrefs.SetString("LevelName", obj.ToString());
            LoadLevel();
        }
        else
        {
            PlayerPrefs.SetString("LevelName", obj.ToString());
            LoadLevel();
        }
    }
    public void LoadLevel()
    {
        gameObject.SetActive(false);
        Loading.SetActive(true);
    }
}
