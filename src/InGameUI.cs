/*
 * Drives the in-level interface. Awake resets the panels and seeds PlayerPrefs keys. Start caches
 * the SoundController and GameManager and parses the level number from the label. Update mirrors
 * the shot count and the release button each frame. OnEnable subscribes the two handlers to the
 * static GameEvents delegates and OnDisable removes them, so a reloaded scene leaves no delegate
 * pointing at a destroyed instance. Results reach the screen after Invoke delays, and
 * isGameComplete and isGameover let each outcome run at most once per scene instance.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class InGameUI : MonoBehaviour
{
    [SerializeField]
    private Text LevelNo;

    private GameManager gameManager;
    public int currentlevel;
    /// <summary>
    /// Static, so it survives scene loads. While true, OnGameComplete does nothing, the game-over
    /// path cannot turn into a completion, and Update shows release once no stick men remain.
    /// </summary>
    public static bool baars;
    private SoundController soundcontrol;
    public GameObject HudUI;
    public GameObject PauseUi;
    public GameObject GameOverUi;
    public GameObject gameoverfinal;
    public GameObject GameCompleteUI;
    public GameObject TutorialUi;
    public GameObject gotitUi;
    public Text LaserCountText;

    private bool isGameover;
    private bool isGameComplete;
    public GameObject ThePauseButton;

    public GameObject[] Tutorial;

    public GameObject AchievementsPanel;
    bool ShowAchievementPanel;

    /// <summary>
    /// Static flag set true by Start, Restart, HomeButton, NextLevel and completion, and cleared
    /// only by rewardbullets. Shoot schedules the out-of-ammo game over only while it is false.
    /// </summary>
    public static bool resume;
    private string CurrentSceneName;

    public Text timerText;
    private float secondsCount;
    private int minuteCount;
    private int hourCount;
    public GameObject timer;

    public AudioSource completeSource;

    public GameObject shootLeftBtn;
    public GameObject shootRightBtn;

    public GameObject release;
    public GameObject chap1, chap2, chap3;
    int LevelBuildIndex;
    public GameObject DoubleCoinRewardVideoButton;

    public GameObject CrossPromoInterstitialManager;
    public Text currentlvltxt;
    public GameObject lastlevel;

    private void Awake()
    {
        Scene scene = SceneManager.GetActiveScene();

        // Tutorial objects stay visible only on the scene named Level1 while the Tutorial
        // preference is not 1.
        if (scene.name != "Level1" || PlayerPrefs.GetInt("Tutorial") == 1)
        {
            foreach (GameObject a in Tutorial)
            {
                a.SetActive(false);
            }
        }

        CurrentSceneName = SceneManager.GetActiveScene().name;

        LevelBuildIndex = SceneManager.GetActiveScene().buildIndex;

        HudUI.SetActive(true);
        PauseUi.SetActive(false);
        GameOverUi.SetActive(false);
        HideGameCompleteUi();

        TutorialUi.SetActive(false);
        gotitUi.SetActive(false);

        // LevelAttempts is later incremented on both completion and game over, and NextLevel uses
        // it to pace interstitials.
        if (!PlayerPrefs.HasKey("LevelAttempts"))
        {
            PlayerPrefs.SetInt("LevelAttempts", 0);
        }

        // Starting at 1 keeps the every-tenth-attempt reset in OnGameComplete from firing until
        // this key is set to 0.
        if (!PlayerPrefs.HasKey("FirstSessionPlaySucessPopUp"))
        {
            PlayerPrefs.SetInt("FirstSessionPlaySucessPopUp", 1);
        }
    }

    private void OnEnable()
    {
        GameEvents.OnGameComplete += OnGameComplete;
        GameEvents.OnGameOver += OnGameOver;
    }

    private void OnDisable()
    {
        GameEvents.OnGameComplete -= OnGameComplete;
        GameEvents.OnGameOver -= OnGameOver;
    }

    private void Update()
    {
        // gameManager is assigned in Start, which Unity runs before the first Update, so this
        // needs a GameManager in the scene.
        LaserCountText.text = gameManager.currentShot.ToString();

        // Re-evaluated every frame, so release is hidden again as soon as baars clears or stick
        // men reappear.
        if (gameManager.StickManCount <= 0 && baars)
        {
            release.SetActive(true);
        }
        else
        {
            release.SetActive(false);
        }
    }


    public void clicked()
    {
        // The click sound plays only when the sound preference is exactly 1.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            soundcontrol.Click.Play();
        }
    }

    private void Start()
    {
        resume = true;
        soundcontrol = FindObjectOfType<SoundController>();
        gameManager = FindObjectOfType<GameManager>();
        LevelNo.text = SceneManager.GetActiveScene().name;
        // FireButton 0 shows the left shoot button and 1 the right one; any other value shows
        // neither.
        shootLeftBtn.SetActive(PlayerPrefs.GetInt("FireButton") == 0);
        shootRightBtn.SetActive(PlayerPrefs.GetInt("FireButton") == 1);

        // Reward sets GameManager.hint before reloading, so the level starts frozen on the got-it
        // panel instead of the HUD; tutrestart clears the flag again.
        if (GameManager.hint)
        {
            Time.timeScale = 0;
            gotitUi.SetActive(true);
            HudUI.SetActive(false);
        }

        // Inside a TryScene the pause button is removed and no level number is parsed.
        if (FindObjectOfType<TryScene>())
        {
            ThePauseButton.SetActive(false);
        }
        else
        {
            try
            {
                // The level number comes from the last two label characters: Level12 gives 12,
                // while Level5 gives "l5", which fails to parse, so the catch falls back to the
                // last character, 5.
                currentlevel = int.Parse(LevelNo.text.Substring(LevelNo.text.Length - 2));
            }
            catch (System.Exception)
            {
                currentlevel = int.Parse(LevelNo.text.Substring(LevelNo.text.Length - 1));
            }
            currentlvltxt.text = currentlevel.ToString();
        }
    }

    public void Shoot()
    {
        gameManager.ShootLaser = true;

        if (CurrentSceneName == "Level1")
        {
            FindObjectOfType<TutorialManager>().RegisterBullet();
        }

        // This fires only after rewardbullets cleared resume and those shots are spent with stick
        // men still standing. InvokeGameoverAmmo then shows the final panel four seconds later.
        if (gameManager.StickManCount > 0 && gameManager.currentShot <= 0 && !resume)
        {
            Invoke("InvokeGameoverAmmo", 4f);
            HudUI.SetActive(false);
        }
    }

    private void InvokeGameoverAmmo()
    {
        // A last shot that cleared the level during the delay cancels the final game-over panel.
        if (gameManager.StickManCount <= 0)
        {
            return;
        }
        gameoverfinal.SetActive(true);
    }

    public void PauseButton()
    {
        MyAdsManager.Instance.ShowINT();
        // A timeScale of 0 freezes scaled time and physics until ResumeButton, Restart, HomeButton
        // or tutrestart sets it back to 1.
        Time.timeScale = 0f;
        PauseUi.SetActive(true);
        HudUI.SetActive(false);
    }

    public void ResumeButton()
    {
        Time.timeScale = 1f;
        PauseUi.SetActive(false);
        HudUI.SetActive(true);
    }

    public void Restart()
    {
        resume = true;

        Time.timeScale = 1;

        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void tutrestart()
    {
        GameManager.hint = false;
        Time.timeScale = 1;

        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        // LoadScene finishes in the next frame, so this reset still runs and the reloaded scene
        // reads tutorial as 0.
        GameManager.tutorial = 0;
    }

    public void HomeButton()
    {
        PlayerPrefs.SetInt("MenuTapped", 1);

        PauseUi.SetActive(false);
        GameOverUi.SetActive(false);
        HideGameCompleteUi();

        // Unpause the game
        Time.timeScale = 1f;
        SceneManager.LoadScene("MainMenu");

        resume = true;
    }

    public void NextLevel()
    {
        // The interstitial shows when ads are not removed and LevelAttempts minus one is even. For
        // example, 3 attempts gives 2, so an ad shows; 4 attempts gives 3, so none does.
        if (PlayerPrefs.GetInt("RemoveAds") == 0 && (PlayerPrefs.GetInt("LevelAttempts") - 1)%2==0)
        {
            MyAdsManager.Instance.ShowINT();
        }

        resume = true;
        // Levels follow the build index order, not the scene names.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        MyAdsManager.Instance.RequestINT();
    }

    public bool IsEven(int value)
    {
        return value % 2 == 0;
    }

    private void OnGameComplete(object obj, System.EventArgs args)
    {
        // isGameComplete is only ever set, so repeat events in the same scene are ignored, and
        // nothing happens while baars holds.
        if (!isGameComplete && !baars)
        {
            isGameComplete = true;
            PlayerPrefs.SetInt("LevelsCompleted", PlayerPrefs.GetInt("LevelsCompleted") + 1);

            if (PlayerPrefs.GetInt("FirstRun") == 1)
            {
                PlayerPrefs.SetInt("SessionPlaySucess", PlayerPrefs.GetInt("SessionPlaySucess") + 1);

            }

            PlayerPrefs.SetInt("LevelAttempts", PlayerPrefs.GetInt("LevelAttempts") + 1);

            // On every tenth attempt, such as 10 or 20, SessionPlaySucess is cleared, but only
            // while the popup flag is 0 and HasRated is 0.
            if (PlayerPrefs.GetInt("LevelAttempts") % 10 == 0 && PlayerPrefs.GetInt("LevelAttempts") > 0 && PlayerPrefs.GetInt("FirstSessionPlaySucessPopUp") == 0 && PlayerPrefs.GetInt("HasRated") == 0)
            {
                PlayerPrefs.SetInt("SessionPlaySucess", 0);

            }

            GameOverUi.SetActive(false);
            // Invoke runs on scaled time, so the 1.6 s delay before the complete screen stalls if
            // timeScale is 0.
            Invoke("GameCompleteUIActivate", 1.6f);
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                completeSource.Play();
            }

            HudUI.SetActive(false);
            // Exactly one branch is chosen by the label's text length. Only that branch's banner is
            // toggled; the others keep their state.
            if (LevelNo.text.Length > 10)
            {
                if (LevelBuildIndex == 240)
                {
                    lastlevel.SetActive(true);
                }
                else
                {
                    lastlevel.SetActive(false);
                }

            }
            else if (LevelNo.text.Length > 8)
            {
            if (LevelBuildIndex == 120)
                {
                    chap2.SetActive(true);
                }
                else
                {
                    chap2.SetActive(false);
                }
            }
            else if (LevelNo.text.Length < 3)
            {
                if (LevelBuildIndex == 180)
                {
                    chap3.SetActive(true);
                }
                else
                {
                    chap3.SetActive(false);
                }
            }
            else
            {
                // This branch tests the parsed level number instead of the build index. Labels of
                // 3 to 8 characters, such as Level60 with 7, land here.
                if (currentlevel == 60)
                {
                    chap1.SetActive(true);
                }
                else
                {
                    chap1.SetActive(false);
                }
            }

            resume = true;

            // Achievement runs before the delayed GameCompleteUIActivate, so ShowAchievementPanel
            // is already set when that method reads it.
            Achievement(LevelBuildIndex);
        }
    }

    /// <summary>
    /// The milestone build indices 1, 10, 60, 100, 120, 180, 200 and 240 each write their key only
    /// if it is absent, so the panel is flagged the first time only. Any other index changes
    /// nothing.
    /// </summary>
    public void Achievement(int Levelno)
    {
        switch(Levelno)
        {
            case 1:
                if (!PlayerPrefs.HasKey("Achieved Level 1"))
                {
                    PlayerPrefs.SetInt("Achieved Level 1", 1);
                    ShowAchievementPanel = true;
                    Debug.Log("Achieved Level 1");
                }
                break;
            case 10:
                if (!PlayerPrefs.HasKey("Achieved Level 10"))
                {
                    PlayerPrefs.SetInt("Achieved Level 10", 1);
                    ShowAchievementPanel = true;
                    Debug.Log("Achieved Level 10");
                }
                break;
            case 60:
                if (!PlayerPrefs.HasKey("Achieved 1st Chapter"))
                {
                    PlayerPrefs.SetInt("Achieved 1st Chapter", 1);
                    ShowAchievementPanel = true;
                    Debug.Log("Achieved 1st Chapter");
                }
                break;
            case 100:
                if (!PlayerPrefs.HasKey("Achieved 100 Levels"))
                {
                    PlayerPrefs.SetInt("Achieved 100 Levels", 1);
                    ShowAchievementPanel = true;
                    Debug.Log("Achieved 100 Levels");
                }
                break;
            case 120:
                if (!PlayerPrefs.HasKey("Achieved 2nd Chapter"))
                {
                    PlayerPrefs.SetInt("Achieved 2nd Chapter", 1);
                    ShowAchievementPanel = true;
                    Debug.Log("Achieved 2nd Chapter");
                }
                break;
            case 180:
                if (!PlayerPrefs.HasKey("Achieved 3rd Chapter"))
                {
                    PlayerPrefs.SetInt("Achieved 3rd Chapter", 1);
                    ShowAchievementPanel = true;
                    Debug.Log("Achieved 3rd Chapter");
                }
                break;
            case 200:
                if (!PlayerPrefs.HasKey("Achieved 200 Levels"))
                {
                    PlayerPrefs.SetInt("Achieved 200 Levels", 1);
                    ShowAchievementPanel = true;
                    Debug.Log("Achieved 200 Levels");
                }
                break;
            case 240:
                if (!PlayerPrefs.HasKey("Achieved 4th Chapter"))
                {
                    PlayerPrefs.SetInt("Achieved 4th Chapter", 1);
                    ShowAchievementPanel = true;
                    Debug.Log("Achieved 4th Chapter");
                }
                break;
        }
    }

    /// <summary>
    /// The reward case is stored on MyAdsManager before the video is requested. Double coins are
    /// then granted through Stars in the same call, without waiting on the request.
    /// </summary>
    public void videodoublecoins(int rewardCase)
    {
        MyAdsManager.Rewardcase = rewardCase;
        MyAdsManager.Instance.RequestVideo(rewardCase);
        FindObjectOfType<Stars>().RewardDoubleCoins();
    }

    public void rewardDoubleCoins()
    {
        FindObjectOfType<Stars>().RewardDoubleCoins();
    }

    public void videoresume(int rewardCase)
    {
        MyAdsManager.Rewardcase = rewardCase;
        MyAdsManager.Instance.RequestVideo(rewardCase);
    }

    /// <summary>
    /// Grants exactly five shots and clears resume, which lets Shoot start the out-of-ammo game
    /// over once those five are used.
    /// </summary>
    public void rewardbullets()
    {
        resume = false;
        gameManager.currentShot = 5;
        gameManager.totalshot = 5;
        GameOverUi.SetActive(false);
        HudUI.SetActive(true);
    }

    public void watchvideo(int rewardCase)
    {
        MyAdsManager.Rewardcase = rewardCase;
        MyAdsManager.Instance.RequestVideo(rewardCase);
        Reward();
    }

    /// <summary>
    /// Reloads the level with hint set, so the next Start pauses on the got-it panel. The statics
    /// written after LoadScene are in place before the new scene starts.
    /// </summary>
    public void Reward()
    {
        TutorialUi.SetActive(false);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        GameManager.hint = true; GameManager.tutorial = 0;
    }

    /// <summary>
    /// This is ignored after completion. In a TryScene the event goes back through OnClickGoBack.
    /// With no stick men left and baars clear, it counts as a completion. Otherwise the first call
    /// counts an attempt and shows the panel after one second.
    /// </summary>
    private void OnGameOver(object obj, System.EventArgs args)
    {
        if (isGameComplete)
        {
            return;
        }

        if (FindObjectOfType<TryScene>())
        {
            FindObjectOfType<TryScene>().OnClickGoBack();
        }

        else if (gameManager.StickManCount <= 0 && !baars)
        {
            OnGameComplete(null, null);
        }

        else if (!isGameover)
        {
            PlayerPrefs.SetInt("LevelAttempts", PlayerPrefs.GetInt("LevelAttempts") + 1);

            // A tutorial value of 3 is stepped back to 2; both branches hide the HUD and delay the
            // panel by one second.
            if (GameManager.tutorial == 3)
            {
                HudUI.SetActive(false);
                Invoke("GameoverUIActivate", 1);
                GameManager.tutorial = 2;
                
            }
            else
            {
                HudUI.SetActive(false);
                Invoke("GameoverUIActivate", 1);
            }

            isGameover = true;
        }
    }

    public void GameoverUIActivate()
    {
        // The stick men are checked again after the delay, so a level cleared in that second is
        // reported as complete rather than lost.
        if (gameManager.StickManCount <= 0 && !baars)
        {            
        OnGameComplete(null, null);
        }
        else
        {
        GameOverUi.SetActive(true);
        }
    }

    public void GameCompleteUIActivate()
    {
        GameCompleteUI.SetActive(true);

        // The achievements panel opens only when Achievement newly unlocked a milestone in this
        // completion.
        if (ShowAchievementPanel)
        {
            AchievementsPanel.SetActive(true);
        }
    }

    public void HideGameCompleteUi()
    {
        GameCompleteUI.SetActive(false);

        // At Awake the flag is still false, so the achievements panel keeps its scene state there.
        if (ShowAchievementPanel)
        {
            AchievementsPanel.SetActive(false);
        }
    }
}
