/*
 * Drives the game's main menu. It switches between the menu, level selection, settings, character,
 * weaponry, coin shop, exit and loading panels by turning their GameObjects on and off, and it
 * keeps all progress in PlayerPrefs. Awake seeds the first-run keys, hides every panel but the
 * menu, rebuilds the character and weapon shop buttons from the stored ownership keys, and may
 * reopen a shop when the player comes back from the try scene. Purchases, selections and rewards
 * write PlayerPrefs first and then call LoadCharacterSystem, LoadWeaponrySystem or
 * LoadCoinsVisuals, so buttons and coin labels are redrawn from stored state. A coroutine started
 * in Awake puts the rewarded-ad button on a cooldown, and the ad SDK reaches this object through
 * public methods called by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using MalbersAnimations.Selector;
using System;
using com.brirevio.ad;


public class MainMenu : MonoBehaviour
{
	/// <summary>
	/// While true, CheckRewardedAd enables the rewarded-ad button. HasViewed clears it to start a
	/// cooldown, and the coroutine sets it back after 30 seconds.
	/// </summary>
	public bool canDisplay = true;
	[SerializeField] GameObject MenuUI;
	[SerializeField] GameObject LevelSelectionUI;
	[SerializeField] GameObject LoadingUi;
	[SerializeField] GameObject ExitUi;
	SoundController soundcontrol;

	public GameObject RemoveAdsButton;
	public AudioSource Clickedbutton;
	public GameObject NoMoney;
	/// <summary>
	/// Remembers which shop panel opened the no-money panel, so OnClickNoMoreCoinsNo can show that
	/// panel again. Both buy methods set it before they check the price.
	/// </summary>
	GameObject noMoneyShop;
	[HideInInspector]
	public bool CoinRewarded;
	public Text[] LocalizedRate;
	public GameObject OK;
	private ServerState CurrentServerState;
	/// <summary>
	/// Set in Awake, so Instance is usable only after this component has woken up. A later MainMenu
	/// would overwrite it.
	/// </summary>
	static MainMenu instance;
	/// <summary>
	/// Cached in Awake before the cooldown coroutine starts, because CheckRewardedAd sets its
	/// interactable flag on its passes.
	/// </summary>
	Button rewBtn;
    public static MainMenu Instance { get { return instance; } }
       
    private int CurrentCoinValue;
    public Image SoundButtonImage;
    public Image NotificationButtonImage;
    public Image MusicButtonImage;
    public Image fireButtonImage;
    /// <summary>
    /// Index 1 is shown when sound, music or notification is stored as 1, and index 0 when it is
    /// stored as 0. OnClickSettings can therefore use the stored value directly as the index. The
    /// fire button uses the opposite pairing.
    /// </summary>
    public Sprite[] toggleSprites;
    public GameObject SettingsUI;
    public AudioSource BackgroundMusic;
    public Text fireOrientText;
    public static int coinRewardCase;

	//Character Screen

	public GameObject CharacterUI;
    /// <summary>
    /// Indexed from 0 for Character1, so cBuyButton[n - 1], cTryButton[n - 1] and cPriceTag[n - 1]
    /// belong to character n. cSelectButton and cSelectedState are indexed by n itself, because
    /// their slot 0 is the default character.
    /// </summary>
    public GameObject[] cBuyButton;
    public GameObject[] cTryButton;
    public GameObject[] cSelectButton;
    public GameObject[] cSelectedState;
    public GameObject[] cPriceTag;
	/// <summary>
	/// Show how many rewarded videos have been watched for the selected weapon and how many unlock
	/// it. LoadWeaponrySystem fills both.
	/// </summary>
	public Text videocount,TotalvideoCount;
    //weaponory Screent
    public GameObject weaponryUI;
    public GameObject BuyButton;
    public GameObject TryButton;
    public GameObject SelectButton;
  

    public GameObject PriceTag;
    public Sprite[] visual;
    public GameObject[] Weapon;
    public GameObject[] WeaponButton;
    /// <summary>
    /// The first child of each weapon button, collected in Awake. OnClickWeaponPreview shows only
    /// the one that matches the chosen index.
    /// </summary>
    private GameObject[] WeaponSelector;
    public GameObject WatchRewardedAd;
    public GameObject movielogo;
    /// <summary>
    /// Set by the pointer-down and pointer-up handlers of the drag area. Update turns touch
    /// movement into weapon rotation only while it is true.
    /// </summary>
    public bool canDrag;
    public SelectorManager selectorManager;
    /// <summary>
    /// Handle of the running CheckRewardedAd loop, kept so ResetCheckRoutine can stop it before
    /// starting another.
    /// </summary>
    private Coroutine rewardCheck;
    public GameObject avlibletxt, notavlibletxt;


    //Coin Shop
    public GameObject CoinShopUI;
    /// <summary>
    /// Every coin counter on every panel. LoadCoinsVisuals writes the same total into each one.
    /// </summary>
    public Text[] TotalCoins;
	public Image GetFreeCoins;
	Color freeCoinsColor; 
    // Use this for initialization

    void Awake()
    {
		
		freeCoinsColor = GetFreeCoins.color;
		instance = this;
        // Seeding runs only when both keys are missing, so a player who has either key keeps their
        // data. A missing key already reads as 0 through GetInt, so the seed mainly makes HasKey
        // true on later launches.
        if (!PlayerPrefs.HasKey("LevelsCompleted") && !(PlayerPrefs.HasKey("TotalCoins")))
        {
            PlayerPrefs.SetInt("LevelsCompleted", 0);
            PlayerPrefs.SetInt("TotalCoins", 0);
        }
        // Sound, music and notification default to 1 on first run, which OnClickSettings turns
        // into toggleSprites[1].
        if (!PlayerPrefs.HasKey("sound") && !(PlayerPrefs.HasKey("music")) && !(PlayerPrefs.HasKey("notification")))
        {
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.SetInt("music", 1);
            PlayerPrefs.SetInt("notification", 1);
        }
        // GetInt returns 0 when RemoveAds was never stored, so the button stays visible by
        // default.
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            RemoveAdsButton.SetActive(false);
        }
        LoadCoinsVisuals();
        // Every listed panel starts hidden except the menu, whatever state it had in the scene.
        MenuUI.SetActive(true);
		LevelSelectionUI.SetActive(false);
		LoadingUi.SetActive(false);
		ExitUi.SetActive(false);
		CoinShopUI.SetActive(false);
		weaponryUI.SetActive(false);



        //weaponory part
        if (!PlayerPrefs.HasKey("Weapon1") && !(PlayerPrefs.HasKey("Weapon2")) && !(PlayerPrefs.HasKey("Weapon3")) && !(PlayerPrefs.HasKey("Weapon4")) && !(PlayerPrefs.HasKey("CurrentWeapon")))
        {
            // Runs only when none of these keys exist. CurrentWeapon 0 makes the weapon at
            // selector index 0 the equipped one.
            PlayerPrefs.SetInt("Weapon1", 0);
            PlayerPrefs.SetInt("Weapon2", 0);
            PlayerPrefs.SetInt("Weapon3", 0);
            PlayerPrefs.SetInt("Weapon4", 0);
            PlayerPrefs.SetInt("CurrentWeapon", 0);
        }
        // Weapon5 to Weapon9 are seeded separately, again only when all of them and CurrentWeapon
        // are missing.
        if (!PlayerPrefs.HasKey("Weapon5") && !(PlayerPrefs.HasKey("Weapon6")) && !(PlayerPrefs.HasKey("Weapon7")) && !(PlayerPrefs.HasKey("Weapon8")) && !(PlayerPrefs.HasKey("Weapon9")) && !(PlayerPrefs.HasKey("CurrentWeapon")))
        {
            PlayerPrefs.SetInt("Weapon5", 0);
            PlayerPrefs.SetInt("Weapon6", 0);
            PlayerPrefs.SetInt("Weapon7", 0);
            PlayerPrefs.SetInt("Weapon8", 0);
            PlayerPrefs.SetInt("Weapon9", 0);

        }
        if (!PlayerPrefs.HasKey("Character1") && !(PlayerPrefs.HasKey("Character2")) && !(PlayerPrefs.HasKey("Character3")) && !(PlayerPrefs.HasKey("Character4")) && !(PlayerPrefs.HasKey("Character5")) && !(PlayerPrefs.HasKey("CurrentCharacter")))
        {
            // CurrentCharacter 0 is the default character, which has no ownership key of its own.
            PlayerPrefs.SetInt("Character1", 0);
            PlayerPrefs.SetInt("Character2", 0);
            PlayerPrefs.SetInt("Character3", 0);
            PlayerPrefs.SetInt("Character4", 0);
            PlayerPrefs.SetInt("Character5", 0);
            PlayerPrefs.SetInt("CurrentCharacter", 0);
        }


        // Both shop screens are rebuilt from the stored keys before any panel is reopened below.
        LoadWeaponrySystem();
         LoadCharacterSystem();
        // MenuTapped, DemoTapped, TryWeapon and TryCharacter come from PlayerPrefs, so another
        // scene can choose the panel this menu opens with. MenuTapped takes precedence over the
        // demo flags. A tried weapon at index 0 stores TryWeapon 0, so it does not reopen the
        // weaponry panel.
        if(PlayerPrefs.GetInt("MenuTapped") == 1)
            {
                PlayButton();
            }
         else
         {
             if(PlayerPrefs.GetInt("DemoTapped") == 1 && PlayerPrefs.GetInt("TryWeapon")>0 )
             {
                 OnClickweaponry();
             }
             else if(PlayerPrefs.GetInt("DemoTapped") == 1 && PlayerPrefs.GetInt("TryCharacter")>0)
             {
                 OnClickCharacters();
             }
         }

        // Each weapon button's first child is taken as its selection marker, so the marker has to
        // stay at child 0 in the button's hierarchy.
        WeaponSelector = new GameObject[WeaponButton.Length];
        for(int i = 0; i<WeaponButton.Length;i++)
        {
            WeaponSelector[i] = WeaponButton[i].transform.GetChild(0).gameObject;
        }

		// Fetched before the coroutine starts, since the loop sets this button's interactable
		// flag.
		rewBtn = WatchRewardedAd.GetComponent<Button>();
		ResetCheckRoutine();
 
	}
	private void Update()
    {
        // A finger move of 20 pixels to the right gives Horizontal = 20 × 0.5 × Deg2Rad ≈ 0.175.
        // That value is applied as a negative turn about Vector3.up, and vertical motion turns the
        // weapon about Vector3.right.
        float rotationSpeed = 0.5f;
        float Horizontal = 0;
        float Vertical = 0;

        if (Input.touchCount > 0 && canDrag)
        {
            Horizontal = Input.touches[0].deltaPosition.x * rotationSpeed * Mathf.Deg2Rad;
            Vertical = Input.touches[0].deltaPosition.y * rotationSpeed * Mathf.Deg2Rad;
        }
        Vector2 rotationvalues = new Vector2(Horizontal, Vertical);
        // The weapon turns only when there was movement this frame. The turned object is
        // Weapon[IndexSelected], so the Weapon array has to follow the selector's item order.
        if (rotationvalues.magnitude > 0)
        {
            Weapon[selectorManager.Controller.IndexSelected].transform.RotateAround(Vector3.up, -Horizontal);
            Weapon[selectorManager.Controller.IndexSelected].transform.RotateAround(Vector3.right, Vertical);
        }
        // Escape passes the exit to the ad SDK only while the main menu panel is showing. On other
        // panels it does nothing here.
        if (Input.GetKeyDown(KeyCode.Escape) && MenuUI.activeSelf)
        {
            BrireVioAds.getInstance().exit();
        }
        // Delete wipes every stored key, including coins and ownership. Nothing is redrawn here,
        // so labels keep their old text until the next Load call.
        if (Input.GetKeyDown(KeyCode.Delete))
        {
            ResetPlayerPrefs();
        }
    }
    public void clicked ()
	{
       

        // The click sound plays only when the sound setting is 1. The music setting has no effect
        // here.
        if(PlayerPrefs.GetInt("sound")==1){
            Clickedbutton.Play ();
        }

    }
    public void socialshare(int i)
    {
        // Only share id 1 grants anything. It unlocks the weapon at selector index 1 and redraws
        // the shop and coin labels.
        if (i == 1)
        {
            PlayerPrefs.SetInt("Weapon1", 1);
            LoadWeaponrySystem();
            LoadCoinsVisuals();
        }

    }
    public void OpenGameURL (string url)
	{
		Application.OpenURL (url);
	}
	public int GetSDKLevel()
	{
		IntPtr clazz = AndroidJNI.FindClass("android.os.Build$VERSION");
		IntPtr fieldID = AndroidJNI.GetStaticFieldID(clazz, "SDK_INT", "I");
		return AndroidJNI.GetStaticIntField(clazz, fieldID);
	}
	public void PlayButton()
	{
		MenuUI.SetActive(false);
		LevelSelectionUI.SetActive(true);
       
    }
	public void ResetPlayerPrefs()
	{
		PlayerPrefs.DeleteAll();
	}
	public void LevelSelectionBackButton()
	{
		MenuUI.SetActive(true);
		LevelSelectionUI.SetActive(false);
	}
	public void ExitWindows()
	{
		ExitUi.SetActive(true);
		MenuUI.SetActive(false);
	}
	public void ExitNo()
	{
		ExitUi.SetActive(false);
		MenuUI.SetActive(true);
	}
	public void ExitYes()
	{
        Application.Quit();
    
    }
	public void OnClickRemoveAd()
	{

	}
	public void OnClickMoreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void openpanel(GameObject obj) 
	{
		obj.SetActive (true);
	}

	public void closepanel(GameObject pnl)
	{
		pnl.SetActive (false);
	}

	/// <summary>
	/// The value is kept in the static coinRewardCase so that it is still there when the SDK calls
	/// back. The listener is this GameObject's name, so ad callbacks reach methods on it by name.
	/// </summary>
	public void watchvideo(int rewardCase)
	{
		coinRewardCase = rewardCase;
		BrireVioAds.getInstance ().setListener (transform.name);
		BrireVioAds.getInstance ().loadVideoAds (1);
    
    }

	public void Rewardcoins()
	{
		// Adds a flat 100 coins. If TotalCoins is missing, GetInt yields 0 and the result is 100.
		PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+100);
		LoadCoinsVisuals ();
	}


	public void dailyrewardvideo(int rewardCase)
	{
		// Goes through the same ad path as watchvideo, so it shares coinRewardCase and the same
		// callbacks.
		watchvideo(rewardCase);
	}

	public void rewarddailycoins()
	{
		// Grants the same 100 coins as Rewardcoins and redraws the labels.
		PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+100);
		LoadCoinsVisuals ();
	}
	public void OnClickSound()
    {
        // The stored value flips between 0 and 1, and the sprite follows the toggleSprites index
        // rule. Any stored value other than 0 counts as on and becomes 0.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            PlayerPrefs.SetInt("sound", 1);
            SoundButtonImage.sprite = toggleSprites[1];
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);
            SoundButtonImage.sprite = toggleSprites[0];
        }
    }
    public void OnClickFireButton()
    {
        // The fire-button pairing is reversed from the other toggles: stored 1 shows
        // toggleSprites[0] and stored 0 shows toggleSprites[1], and the label text changes with
        // it. OnClickSettings uses the same pairing.
        if (PlayerPrefs.GetInt("FireButton") == 0)
        {
            PlayerPrefs.SetInt("FireButton", 1);
            fireButtonImage.sprite = toggleSprites[0];
            fireOrientText.text = "右边";
        }
        else
        {
            PlayerPrefs.SetInt("FireButton", 0);
            fireButtonImage.sprite = toggleSprites[1];
            fireOrientText.text = "左边";
        }
    }
    public void OnClickTryWeapon()
    {
        // trymode and the Try keys are written before LoadScene, so the test scene can read them
        // and Awake can read them on return. TryCharacter is zeroed so that only the weapon is
        // tried.
        PlayerPrefs.SetInt("trymode", 1);
        weaponryUI.SetActive(false);
        LoadingUi.SetActive(true);
        PlayerPrefs.SetInt("TryCharacter", 0);
        PlayerPrefs.SetInt("TryWeapon", selectorManager.Controller.IndexSelected);
        SceneManager.LoadScene("WeaponsTest");
    }
    public void OnClickMusic()
    {
        if (PlayerPrefs.GetInt("music") == 0)
        {
            PlayerPrefs.SetInt("music", 1);
            MusicButtonImage.sprite = toggleSprites[1];
            // The AudioSource is enabled before Play, because a disabled source does not play.
            // Turning music off only stops the source and leaves it enabled.
            BackgroundMusic.enabled = true;
            BackgroundMusic.Play();
        }
        else
        {
            PlayerPrefs.SetInt("music", 0);
            MusicButtonImage.sprite = toggleSprites[0];
            BackgroundMusic.Stop();
        }

    }
    public void OnClickSettingsBack()
    {
        MenuUI.SetActive(true);
        SettingsUI.SetActive(false);
    }
    public void OnClickSettings()
    {
        // The stored 0 or 1 is used directly as the sprite index, so these settings must stay 0 or
        // 1 for the lookup to stay inside the array.
        SoundButtonImage.sprite = toggleSprites[PlayerPrefs.GetInt("sound")];
        MusicButtonImage.sprite = toggleSprites[PlayerPrefs.GetInt("music")];
        NotificationButtonImage.sprite = toggleSprites[PlayerPrefs.GetInt("notification")];
        // A FireButton value other than 0 or 1 leaves the sprite and the label as they were.
        if (PlayerPrefs.GetInt("FireButton") == 0)
        {
            fireButtonImage.sprite = toggleSprites[1];
            fireOrientText.text = "左边";
        }
        else if (PlayerPrefs.GetInt("FireButton") == 1)
        {
            fireButtonImage.sprite = toggleSprites[0];
            fireOrientText.text = "右边";
        }
        MenuUI.SetActive(false);
        SettingsUI.SetActive(true);
    }
    public void OnClickCharacters()
    {
        MenuUI.SetActive(false);
        CharacterUI.SetActive(true);
    }
    public void OnClickCharactersBack()
    {
        MenuUI.SetActive(true);
        CharacterUI.SetActive(false);
    }
    public void LoadCharacterSystem()
    {
        // Slot 0, the default character, has no ownership key. It shows its select button whenever
        // any other character is current.
        if (PlayerPrefs.GetInt("CurrentCharacter") == 0)
        {
            cSelectButton[0].SetActive(false);
            cSelectedState[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CurrentCharacter") != 0)
        {
            cSelectButton[0].SetActive(true);
            cSelectedState[0].SetActive(false);
        }
        // Each owned character n shows either its select button or its selected state, depending
        // on CurrentCharacter. Each unowned one shows buy, try and price. For example, Character2
        // = 1 with CurrentCharacter = 2 hides cBuyButton[1] and shows cSelectedState[2]. Stored
        // values other than 0 or 1 leave that character's objects unchanged.
        if (PlayerPrefs.GetInt("Character1") == 0)
        {
            cBuyButton[0].SetActive(true);
            cTryButton[0].SetActive(true);
            cPriceTag[0].SetActive(true);
            cSelectButton[1].SetActive(false);
            cSelectedState[1].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Character1") == 1)
        {
            if (PlayerPrefs.GetInt("CurrentCharacter") != 1)
            {
                cBuyButton[0].SetActive(false);
                cTryButton[0].SetActive(false);
                cPriceTag[0].SetActive(false);
                cSelectButton[1].SetActive(true);
                cSelectedState[1].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("CurrentCharacter") == 1)
            {
                cBuyButton[0].SetActive(false);
                cTryButton[0].SetActive(false);
                cPriceTag[0].SetActive(false);
                cSelectButton[1].SetActive(false);
                cSelectedState[1].SetActive(true);
            }
        }
        if (PlayerPrefs.GetInt("Character2") == 0)
        {
            cBuyButton[1].SetActive(true);
            cTryButton[1].SetActive(true);
            cPriceTag[1].SetActive(true);
            cSelectButton[2].SetActive(false);
            cSelectedState[2].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Character2") == 1)
        {
            if (PlayerPrefs.GetInt("CurrentCharacter") != 2)
            {
                cBuyButton[1].SetActive(false);
                cTryButton[1].SetActive(false);
                cPriceTag[1].SetActive(false);
                cSelectButton[2].SetActive(true);
                cSelectedState[2].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("CurrentCharacter") == 2)
            {
                cBuyButton[1].SetActive(false);
                cTryButton[1].SetActive(false);
                cPriceTag[1].SetActive(false);
                cSelectButton[2].SetActive(false);
                cSelectedState[2].SetActive(true);
            }
        }
        if (PlayerPrefs.GetInt("Character3") == 0)
        {
            cBuyButton[2].SetActive(true);
            cTryButton[2].SetActive(true);
            cPriceTag[2].SetActive(true);
            cSelectButton[3].SetActive(false);
            cSelectedState[3].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Character3") == 1)
        {
            if (PlayerPrefs.GetInt("CurrentCharacter") != 3)
            {
                cBuyButton[2].SetActive(false);
                cTryButton[2].SetActive(false);
                cPriceTag[2].SetActive(false);
                cSelectButton[3].SetActive(true);
                cSelectedState[3].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("CurrentCharacter") == 3)
            {
                cBuyButton[2].SetActive(false);
                cTryButton[2].SetActive(false);
                cPriceTag[2].SetActive(false);
                cSelectButton[3].SetActive(false);
                cSelectedState[3].SetActive(true);
            }
        }
        if (PlayerPrefs.GetInt("Character4") == 0)
        {
            cBuyButton[3].SetActive(true);
            cTryButton[3].SetActive(true);
            cPriceTag[3].SetActive(true);
            cSelectButton[4].SetActive(false);
            cSelectedState[4].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Character4") == 1)
        {
            if (PlayerPrefs.GetInt("CurrentCharacter") != 4)
            {
                cBuyButton[3].SetActive(false);
                cTryButton[3].SetActive(false);
                cPriceTag[3].SetActive(false);
                cSelectButton[4].SetActive(true);
                cSelectedState[4].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("CurrentCharacter") == 4)
            {
                cBuyButton[3].SetActive(false);
                cTryButton[3].SetActive(false);
                cPriceTag[3].SetActive(false);
                cSelectButton[4].SetActive(false);
                cSelectedState[4].SetActive(true);
            }
        }
        if (PlayerPrefs.GetInt("Character5") == 0)
        {
            cBuyButton[4].SetActive(true);
            cTryButton[4].SetActive(true);
            cPriceTag[4].SetActive(true);
            cSelectButton[5].SetActive(false);
            cSelectedState[5].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Character5") == 1)
        {
            if (PlayerPrefs.GetInt("CurrentCharacter") != 5)
            {
                cBuyButton[4].SetActive(false);
                cTryButton[4].SetActive(false);
                cPriceTag[4].SetActive(false);
                cSelectButton[5].SetActive(true);
                cSelectedState[5].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("CurrentCharacter") == 5)
            {
                cBuyButton[4].SetActive(false);
                cTryButton[4].SetActive(false);
                cPriceTag[4].SetActive(false);
                cSelectButton[5].SetActive(false);
                cSelectedState[5].SetActive(true);
            }
        }
    }
    public void OnClickBuyCharacter(int ID)
    {
        // Set first, so that a failed purchase can return here from the no-money panel.
        noMoneyShop = CharacterUI;
        // Prices rise by 1000 per ID from 1500, so ID 3 needs 3500 coins. On success the key is
        // set, the price is subtracted and the character is selected. An ID outside the cases
        // changes nothing but still triggers the redraw.
        switch (ID)
        {
            case 1:
                if (PlayerPrefs.GetInt("TotalCoins") >= 1500)
                {
                    PlayerPrefs.SetInt("Character1", 1);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 1500);
                    OnClickSelectCharacter(ID);
                }
                else
                {
                    NoMoney.SetActive(true);
                    CharacterUI.SetActive(false);
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("TotalCoins") >= 2500)
                {
                    PlayerPrefs.SetInt("Character2", 1);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 2500);
                    OnClickSelectCharacter(ID);
                }
                else
                {
                    NoMoney.SetActive(true);
                    CharacterUI.SetActive(false);
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("TotalCoins") >= 3500)
                {
                    PlayerPrefs.SetInt("Character3", 1);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 3500);
                    OnClickSelectCharacter(ID);
                }
                else
                {
                    NoMoney.SetActive(true);
                    CharacterUI.SetActive(false);
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("TotalCoins") >= 4500)
                {
                    PlayerPrefs.SetInt("Character4", 1);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 4500);
                    OnClickSelectCharacter(ID);
                }
                else
                {
                    NoMoney.SetActive(true);
                    CharacterUI.SetActive(false);
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("TotalCoins") >= 5500)
                {
                    PlayerPrefs.SetInt("Character5", 1);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 5500);
                    OnClickSelectCharacter(ID);
                }
                else
                {
                    NoMoney.SetActive(true);
                    CharacterUI.SetActive(false);
                }
                break;
            case 6:
                if (PlayerPrefs.GetInt("TotalCoins") >= 6500)
                {
                    PlayerPrefs.SetInt("Character6", 1);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 6500);
                    OnClickSelectCharacter(ID);
                }
                else
                {
                    NoMoney.SetActive(true);
                    CharacterUI.SetActive(false);
                }
                break;
        }
        // Redrawn after every branch, including failed ones, so the panel matches storage even
        // when it has just been hidden.
        LoadCharacterSystem();
        LoadCoinsVisuals();
    }
    public void OnClickSelectCharacter(int ID)
    {
        // Any ID is stored as given. LoadCharacterSystem only marks slots 0 to 5.
        PlayerPrefs.SetInt("CurrentCharacter", ID);
        LoadCharacterSystem();
        LoadCoinsVisuals();
    }
    public void OnClickTryCharacter(int CharacterID)
    {
        PlayerPrefs.SetInt("trymode", 1);
        CharacterUI.SetActive(false);
        LoadingUi.SetActive(true);
        PlayerPrefs.SetInt("TryWeapon", 0);
        PlayerPrefs.SetInt("TryCharacter", CharacterID);
        SceneManager.LoadScene("WeaponsTest");
    }

	//reward for getting new weapon
    public void WatchWeaponvideo()
    {
		
        // The reward case is one more than the selector index, so the weapon at index 2 requests
        // case 3.
        MyAdsManager.Rewardcase = selectorManager.Controller.IndexSelected + 1;
		MyAdsManager.Instance.RequestVideo (MyAdsManager.Rewardcase);
    }
    
    public void Rewardsecondwaepon()
    {
        // Weapon1 is the key for selector index 1. Indices 1, 2, 4, 6 and 8 are the ones
        // LoadWeaponrySystem offers for video unlock, and these reward methods set the matching
        // keys. The redraw then shows a select button.
        PlayerPrefs.SetInt("Weapon1", 1);
        LoadWeaponrySystem();
    }
    public void Rewardthirdwaepon()
    {
        PlayerPrefs.SetInt("Weapon2", 1);
        LoadWeaponrySystem();
    }
    public void RewardFifthwaepon()
    {
        PlayerPrefs.SetInt("Weapon4", 1);
        LoadWeaponrySystem();
    }
    public void RewardSeventhwaepon()
    {
        print("its working ");
        PlayerPrefs.SetInt("Weapon6", 1);
        LoadWeaponrySystem();
    }
    public void RewardNinethwaepon()
    {
        PlayerPrefs.SetInt("Weapon8", 1);
        LoadWeaponrySystem();
    }
    public void OnClickweaponry()
    {
        MenuUI.SetActive(false);
        weaponryUI.SetActive(true);
        // Redrawn on opening, so the buttons match the item the selector currently holds.
        LoadWeaponrySystem();
    }

    public void OnDraggerPointerDown()
    {
        canDrag = true;
    }
    public void OnDraggerPointerUp()
    {
        canDrag = false;
    }

    public void OnClickWeaponPreview(int index)
    {
        // Exactly one marker stays active, and only the matching index is passed to the selector.
        // An index outside the array hides every marker and selects nothing.
        for (int i = 0; i < WeaponSelector.Length; i++)
        {
            if (index == i)
            {
                WeaponSelector[i].SetActive(true);
                selectorManager.Controller.SelectNextItem(index);
            }
            else
            {
                WeaponSelector[i].SetActive(false);
            }
        }
    }
    public void OnClickweaponryBack()
    {
        MenuUI.SetActive(true);
        weaponryUI.SetActive(false);
    }

    public void LoadWeaponrySystem()
    {
        // The buttons are shared by all weapons and follow the selector's current index. They are
        // all hidden first and then switched on case by case.
        int i = selectorManager.Controller.IndexSelected;
        BuyButton.SetActive(false);
        TryButton.SetActive(false);
        PriceTag.SetActive(false);
        WatchRewardedAd.SetActive(false);

        // Index 0 is never for sale. It only shows Select when another weapon is equipped.
        if (i == 0)
        {
            if (PlayerPrefs.GetInt("CurrentWeapon") == 0)
            {
                SelectButton.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("CurrentWeapon") != 0)
            {
                SelectButton.SetActive(true);
            }
        }
        else
        {
            // Keys are built as Weapon plus the index, so index 3 reads Weapon3. A value of 0
            // means not owned, which shows buy, try and price; 1 means owned.
            if (PlayerPrefs.GetInt("Weapon" + i) == 0)
            {
                BuyButton.SetActive(true);
                TryButton.SetActive(true);
                PriceTag.SetActive(true);
                SelectButton.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Weapon" + i) == 1)
            {
                BuyButton.SetActive(false);
                TryButton.SetActive(false);
                PriceTag.SetActive(false);
                WatchRewardedAd.SetActive(false);

                if (PlayerPrefs.GetInt("CurrentWeapon" )!= i)
                {
                    SelectButton.SetActive(true);
                    WatchRewardedAd.SetActive(false);

                }
                else if (PlayerPrefs.GetInt("CurrentWeapon") == i)
                {

                    SelectButton.SetActive(false);
                }
            }
        }
        // Only indices 1, 2, 4, 6 and 8 can be unlocked by video. A hidden SelectButton here means
        // the weapon is unowned, or owned and equipped. The CurrentWeapon check then keeps the
        // video button only for a weapon that is not equipped.
        if (i == 1 || i == 2 || i == 4 || i == 6 || i == 8)
        {
            if (SelectButton.activeSelf == false)
            {
                if (PlayerPrefs.GetInt("CurrentWeapon") != i)
                {
                    WatchRewardedAd.SetActive(true);
                    // Each index has its own watched-count key and required total: 3, 6, 10, 15
                    // and 19 for indices 1, 2, 4, 6 and 8. With thirdweaponvideo at 4, index 2
                    // shows 4 of 6 and keeps the button. At 6 or more the button is hidden.
                    if (i == 1)
                    {   
                        var watched = PlayerPrefs.GetInt("secondweaponvideo");
						int total = 3;
						videocount.text = watched.ToString ();
						TotalvideoCount.text = total.ToString ();
						if (watched >= total)
						{
							WatchRewardedAd.SetActive (false);
						}
                    }
                    if (i == 2)
                    {
                        var watched = PlayerPrefs.GetInt("thirdweaponvideo");
						int total = 6;
						videocount.text = watched.ToString ();
						TotalvideoCount.text = total.ToString ();
						if (watched >= total)
						{
							WatchRewardedAd.SetActive (false);
						}
                    }
                    if (i == 4)
                    {
                        var watched = PlayerPrefs.GetInt("fifthweaponvideo");
						int total = 10;
						videocount.text = watched.ToString ();
						TotalvideoCount.text = total.ToString ();
						if (watched >= total)
						{
							WatchRewardedAd.SetActive (false);
						}
                    }
                    if (i == 6)
                    {
                        var watched = PlayerPrefs.GetInt("seventhweaponvideo");
						int total = 15;
						TotalvideoCount.text = total.ToString ();
						videocount.text = watched.ToString ();
						if (watched >= total)
						{
							WatchRewardedAd.SetActive (false);
						}
                    }
                    if (i == 8)
                    {
                        var watched = PlayerPrefs.GetInt("ninethweaponvideo");
						int total = 19;
						TotalvideoCount.text = total.ToString ();
						videocount.text = watched.ToString ();
						if (watched >= total)
						{
							WatchRewardedAd.SetActive (false);
						}
                    }

                }
                else
                {
                    WatchRewardedAd.SetActive(false);
                }
            }

        }
        else
        {
            WatchRewardedAd.SetActive(false);
        }
    }

    public void ResetCheckRoutine()
	{
		// Stopping the old loop first leaves a single loop in charge of the button.
		if (rewardCheck != null) StopCoroutine(rewardCheck);
		rewardCheck = StartCoroutine(CheckRewardedAd());
	}

	public void HasViewed()
	{
		// Restarting matters here. A loop sitting in its 2 second wait would otherwise re-enable
		// the button once before it saw the cleared flag.
		canDisplay = false;
		ResetCheckRoutine();
	}

	IEnumerator CheckRewardedAd()
	{
		while (true)
		{
			// After a view the button stays disabled for 30 seconds. The flag is then set, and the
			// next pass waits another 2 seconds before enabling, so about 32 seconds pass in all.
			if (canDisplay == false)
			{
				rewBtn.interactable = false;
				avlibletxt.SetActive(false);
				notavlibletxt.SetActive(true);
				yield return new WaitForSeconds(30);
				canDisplay = true;
			}
			else
			{
				// While the flag holds, the button is set enabled and the available text shown
				// once every 2 seconds.
				yield return new WaitForSeconds(2);
				rewBtn.interactable = true;
				avlibletxt.SetActive(true);
				notavlibletxt.SetActive(false);
			}
		}
	}

    public void OnClickBuyWeapon()
    {
        // Same pattern as the character purchase: index n costs 1000 × n + 500, so index 9 needs
        // 9500. Index 0 has no case and buys nothing.
        noMoneyShop = weaponryUI;
        int i = selectorManager.Controller.IndexSelected;
        switch (i)
        {
            case 1:
                if (PlayerPrefs.GetInt("TotalCoins") >= 1500)
                {
                    PlayerPrefs.SetInt("Weapon1", 1);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 1500);
                    OnClickSelectWeapon(i);
                }
                else
                {
                    NoMoney.SetActive(true);
                    weaponryUI.SetActive(false);
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("TotalCoins") >= 2500)
                {
                    PlayerPrefs.SetInt("Weapon2", 1);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 2500);
                    OnClickSelectWeapon(i);
                }
                else
                {
                    NoMoney.SetActive(true);
                    weaponryUI.SetActive(false);
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("TotalCoins") >= 3500)
                {
                    PlayerPrefs.SetInt("Weapon3", 1);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 3500);
                    OnClickSelectWeapon(i);
                }
                else
                {
                    NoMoney.SetActive(true);
                    weaponryUI.SetActive(false);
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("TotalCoins") >= 4500)
                {
                    PlayerPrefs.SetInt("Weapon4", 1);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 4500);
                    OnClickSelectWeapon(i);
                }
                else
                {
                    NoMoney.SetActive(true);
                    weaponryUI.SetActive(false);
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("TotalCoins") >= 5500)
                {
                    PlayerPrefs.SetInt("Weapon5", 1);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 5500);
                    OnClickSelectWeapon(i);
                }
                else
                {
                    NoMoney.SetActive(true);
                    weaponryUI.SetActive(false);
                }
                break;
            case 6:
                if (PlayerPrefs.GetInt("TotalCoins") >= 6500)
                {
                    PlayerPrefs.SetInt("Weapon6", 1);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 6500);
                    OnClickSelectWeapon(i);
                }
                else
                {
                    NoMoney.SetActive(true);
                    weaponryUI.SetActive(false);
                }
                break;
            case 7:
                if (PlayerPrefs.GetInt("TotalCoins") >= 7500)
                {
                    PlayerPrefs.SetInt("Weapon7", 1);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 7500);
                    OnClickSelectWeapon(i);
                }
                else
                {
                    NoMoney.SetActive(true);
                    weaponryUI.SetActive(false);
                }
                break;
            case 8:
                if (PlayerPrefs.GetInt("TotalCoins") >= 8500)
                {
                    PlayerPrefs.SetInt("Weapon8", 1);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 8500);
                    OnClickSelectWeapon(i);
                }
                else
                {
                    NoMoney.SetActive(true);
                    weaponryUI.SetActive(false);
                }
                break;
            case 9:
                if (PlayerPrefs.GetInt("TotalCoins") >= 9500)
                {
                    PlayerPrefs.SetInt("Weapon9", 1);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 9500);
                    OnClickSelectWeapon(i);
                }
                else
                {
                    NoMoney.SetActive(true);
                    weaponryUI.SetActive(false);
                }
                break;
        }
        LoadWeaponrySystem();
        LoadCoinsVisuals();
    }
    public void OnClickNoMoreCoinsYes()
    {
        // Opens the coin shop from the no-money panel and closes that panel.
        weaponryUI.SetActive(false);
        CoinShopUI.SetActive(true);
        NoMoney.SetActive(false);
    }
    /// <summary>
    /// Returns to the shop that opened the no-money panel.
    /// </summary>
    public void OnClickNoMoreCoinsNo()
    {
        NoMoney.SetActive(false);
        noMoneyShop.SetActive(true);
    }
    public void OnClickSelectWeapon(int ID)
    {
        // Ownership is not checked here, so the caller decides whether the index may be equipped.
        PlayerPrefs.SetInt("CurrentWeapon", ID);
        LoadWeaponrySystem();
        LoadCoinsVisuals();
    }
    public void OnClickCoinShop()
    {
        MenuUI.SetActive(false);
        CoinShopUI.SetActive(true);
    }
    public void OnClickcharacterCoin()
    {
        CharacterUI.SetActive(false);
        CoinShopUI.SetActive(true);
    }
    public void OnClickWeaponCoin()
    {
        weaponryUI.SetActive(false);
        CoinShopUI.SetActive(true);
    }
    public void OnClickCoinShopBack()
    {
        MenuUI.SetActive(true);
        CoinShopUI.SetActive(false);
    }
    public void OnClickBuyCoins(int Coins)
    {
   
    }
    public void LoadCoinsVisuals()
    {
        foreach (Text a in TotalCoins)
        {
            // Each label shows the stored total, or 0 when the key is missing.
            a.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        }
    }
    #region AD Calls

        public void VideoAdsLoadSuccess()
        {

		// Shows the ad as soon as loading is reported, through MyAdsManager rather than the SDK
		// instance that loaded it.
		MyAdsManager.Instance.ShowVideo ();
        }
    /// <summary>
    /// This is the SDK reward callback, and it always grants 100 coins whatever coinRewardCase
    /// holds.
    /// </summary>
    public void VideoAdsCallBack()
    {
		Rewardcoins ();
    }
    #endregion

}
