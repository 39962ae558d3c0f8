/*
 * Shows the try-mode or normal-mode label from the PlayerPrefs trymode flag, then loads the scene
 * named by LevelName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
   
    public GameObject trymodetxt;
    public GameObject normalmodetxt;
    float time;
    bool canUpdate;
    void Start()
    {
        var trymode = PlayerPrefs.GetInt("trymode");
        if (trymode == 1)
        {
            trymodetxt.SetActive(true);
            normalmodetxt.SetActive(false);
        }
        else
        {
            normalmodetxt.SetActive(true);
            trymodetxt.SetActive(false);
        }
    }
    /// <summary>
    /// Repeats Start's check on every activation, since LevelSelection re-shows this object and
    /// Start runs only once.
    /// </summary>
    private void OnEnable()
    {
        var trymode = PlayerPrefs.GetInt("trymode");
        if (trymode == 1)
        {
            trymodetxt.SetActive(true);
            normalmodetxt.SetActive(false);
        }
        else
        {
            normalmodetxt.SetActive(true);
            trymodetxt.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame while active, so the load begins on the first frame after this object
        // is shown.
        SceneManager.LoadScene(PlayerPrefs.GetString("LevelName"));
    }
}
