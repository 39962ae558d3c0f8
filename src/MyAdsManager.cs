using UnityEngine;
using UnityEngine.UI;
using com.brirevio.ad;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

/// <summary>
/// Persistent ad front end and the target of native callbacks. Callbacks arrive by GameObject name,
/// so the name passed to setListener must stay stable.
/// </summary>
public class MyAdsManager : MonoBehaviour
{


    public static MyAdsManager Instance;
    /// <summary>
    /// Set by callers before they request a video. rewards() uses it to pick which unlock to
    /// advance. It stays set after payout until a caller changes it.
    /// </summary>
    public static int Rewardcase;

    void Update()
    {


    }
    void Start()
    {

        // Keeps a single instance across scene loads. A duplicate is destroyed before it can
        // register itself as the listener again.
        if (Instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        Instance = this;

        
            // The listener is registered before init and login so that callbacks from them have a
            // target.
            BrireVioAds.getInstance().setListener(transform.name);
            BrireVioAds.getInstance().init();
            BrireVioAds.getInstance().login();

    }


    public void RequestVideo( int placementID)
    { 
        // Registers the listener again before each load, in case the native side has lost it.
        BrireVioAds.getInstance().setListener(transform.name);
        BrireVioAds.getInstance().loadVideoAds(placementID);
    }

    public void ShowVideo()
    {
        BrireVioAds.getInstance().videoAds();
    }

    public void RequestINT()
    {
        BrireVioAds.getInstance().loadInterstitialAds();
    }

    public void ShowINT()
    {
        // Shows right after starting the load, so whether anything appears depends on the plugin
        // having an ad ready or loading it synchronously.
        BrireVioAds.getInstance().loadInterstitialAds();
        BrireVioAds.getInstance().interstitialAds();
    }


    /// <summary>
    /// Called by name from the native side. Shows the video as soon as it has loaded.
    /// </summary>
    public void VideoAdsLoadSuccess()
    {
        ShowVideo();
    }




    /// <summary>
    /// Called by name from the native side when a video finishes, and pays out by Rewardcase.
    /// </summary>
    public void VideoAdsCallBack()
    {
        rewards();
    }

    /// <summary>
    /// Weapon cases count watches per weapon in PlayerPrefs and unlock the weapon when the count
    /// hits its target, e.g. weapon 2 unlocks on the third watch. The check uses ==, so the unlock
    /// fires only once, at exactly that count. Case 4 gives in-game bullets, and other values pay
    /// nothing.
    /// </summary>
    public void rewards()
    {
        switch (Rewardcase)
        {
            case 2:
                // FindObjectOfType returns null when no MainMenu is loaded, so these cases need
                // the menu scene to be active.
                FindObjectOfType<MainMenu>().HasViewed();
                int secondWeaponVideos = PlayerPrefs.GetInt("secondweaponvideo");
                secondWeaponVideos++;
                PlayerPrefs.SetInt("secondweaponvideo", secondWeaponVideos);
                if (secondWeaponVideos == 3)
                {
                    FindObjectOfType<MainMenu>().Rewardsecondwaepon();

                }
                FindObjectOfType<MainMenu>().LoadWeaponrySystem();
                break;

            case 3:
                FindObjectOfType<MainMenu>().HasViewed();
                int thirdWeaponVideos = PlayerPrefs.GetInt("thirdweaponvideo");
                thirdWeaponVideos++;
                PlayerPrefs.SetInt("thirdweaponvideo", thirdWeaponVideos);
                if (thirdWeaponVideos == 6)
                {
                    FindObjectOfType<MainMenu>().Rewardthirdwaepon();

                }
                FindObjectOfType<MainMenu>().LoadWeaponrySystem();
                break;

            case 4:
                FindObjectOfType<InGameUI>().rewardbullets();
               
                break;


            case 5:
                FindObjectOfType<MainMenu>().HasViewed();
                int fifthWeaponVideos = PlayerPrefs.GetInt("fifthweaponvideo");
                fifthWeaponVideos++;
                PlayerPrefs.SetInt("fifthweaponvideo", fifthWeaponVideos);
                if (fifthWeaponVideos == 10)
                {
                    FindObjectOfType<MainMenu>().RewardFifthwaepon();

                }
                FindObjectOfType<MainMenu>().LoadWeaponrySystem();
                break;


            case 7:
                FindObjectOfType<MainMenu>().HasViewed();
                int seventhWeaponVideos = PlayerPrefs.GetInt("seventhweaponvideo");
                seventhWeaponVideos++;
                PlayerPrefs.SetInt("seventhweaponvideo", seventhWeaponVideos);
                if (seventhWeaponVideos == 15)
                {
                    FindObjectOfType<MainMenu>().RewardSeventhwaepon();

                }
                FindObjectOfType<MainMenu>().LoadWeaponrySystem();
                break;

            case 9:
                FindObjectOfType<MainMenu>().HasViewed();
                int ninthWeaponVideos = PlayerPrefs.GetInt("ninethweaponvideo");
                ninthWeaponVideos++;
                PlayerPrefs.SetInt("ninethweaponvideo", ninthWeaponVideos);
                if (ninthWeaponVideos == 19)
                {
                    FindObjectOfType<MainMenu>().RewardNinethwaepon();

                }
                FindObjectOfType<MainMenu>().LoadWeaponrySystem();
                break;

        }
    }


   

   /// <summary>
   /// Forwarded by name from the native exit flow to the menu's exit handling.
   /// </summary>
   public void ExitWindows()
    {
        FindObjectOfType<MainMenu>().ExitWindows();
    }

}
