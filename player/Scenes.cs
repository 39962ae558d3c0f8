/*
 * Builds every scene in code for Engine. Register lists the main menu and then 241 levels (four
 * chapters of 60 plus WeaponsTest), each with a setup action, and gives every level three shots in
 * one shared LevelData. Each setup action creates objects with Go and Add, sets the fields the
 * scripts need, and calls Fill to wire the rest by field name, so object names are the links
 * between scripts. Because Fill looks up existing objects by name first, an object meant to be
 * shared must exist before the component that needs it is filled.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes in build order, each set up as its scene file would: the objects that the scripts
/// use, every field wired as the Inspector would. Art is a blank placeholder named after its field.
/// </summary>
public static class Scenes
{
    /// <summary>The level names of the four chapters, by level number.</summary>
    public static readonly string[] Chapters = { "Level{0}", "Level10{0:00}", "{0}", "Levelno40{0:00}" };

    /// <summary>
    /// Created once per Register and handed to the GameManager of every level, so all levels read
    /// the same LevelData.
    /// </summary>
    static LevelData levelData;

    public static void Register()
    {
        // Each chapter form is applied to 1 to 60, in chapter order, and WeaponsTest comes last.
        // For level 7 the forms give Level7, Level1007, 7 and Levelno4007.
        string[] levels = Chapters.SelectMany(form => Enumerable.Range(1, 60).Select(i => string.Format(form, i))).Append("WeaponsTest").ToArray();
        levelData = ScriptableObject.CreateInstance<LevelData>();
        // Every level gets 3 shots. GameManager finds its entry by the active scene's name.
        levelData.bulletsc = levels.Select(name => new LevelBullets { name = name, BulletesForLevel = 3 }).ToArray();
        // MainMenu is added first so that it is build index 0, the scene Player.Start loads. The
        // levels follow at indexes 1 to 241.
        Engine.AddScene("MainMenu", MainMenu);
        foreach (string name in levels)
        {
            // Each foreach iteration has its own name variable, so each setup action builds its
            // own level.
            Engine.AddScene(name, () => Level(name));
        }
    }

    static GameObject Go(GameObject parent, string name, bool active = true)
    {
        GameObject o = new GameObject(name);
        // A null parent makes a root object. Engine's scene load destroys roots that are not kept.
        if (parent != null) o.transform.parent = parent.transform;
        o.SetActive(active);
        return o;
    }

    static T Add<T>(GameObject parent, string name, bool active = true) where T : Component
    {
        return Go(parent, name, active).AddComponent<T>();
    }

    static GameObject[] Children(GameObject parent, string name, int count, bool active = true)
    {
        // Suffixes start at 0, so Children(x, "Star", 3) makes Star0, Star1 and Star2.
        return Enumerable.Range(0, count).Select(i => Go(parent, name + i, active)).ToArray();
    }

    /// <summary>
    /// Wires the fields still empty: to the object named like the field, else to a new child named
    /// so; assets get a placeholder named after the field, arrays are left empty.
    /// </summary>
    static T Fill<T>(T c) where T : Component
    {
        // DeclaredOnly limits this to the fields of the component's own class, not inherited ones.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            // A value already set before Fill is kept. Fields of value types such as int, float or
            // Color are never touched, because their boxed value is never null. Private fields
            // without SerializeField are skipped, and so are fields marked HideInInspector.
            if (f.GetValue(c) != null || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(HideInInspector))) continue;
            Type type = f.FieldType;
            if (type.IsArray)
            {
                f.SetValue(c, Array.CreateInstance(type.GetElementType(), 0));
            }
            else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                // The name is matched against every object, so any object with the field's name is
                // linked. Stars.coinsText, for example, finds no such object and gets a new child
                // coinsText under GameCompleteUI carrying a Text.
                GameObject o = Engine.Objects.FirstOrDefault(x => x.name == f.Name) ?? Go(c.gameObject, f.Name);
                // An existing component of the field's type on that object is reused; otherwise
                // one is added.
                f.SetValue(c, type == typeof(GameObject) ? o : o.GetComponent(type) ?? o.AddComponent(type));
            }
            else if (typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
                asset.name = f.Name;
                f.SetValue(c, asset);
            }
        }
        return c;
    }

    static void MainMenu()
    {
        // Created before the menu, so its OnEnable runs before MainMenu.Awake shows the menu.
        DailyBonusManager bonus = Add<DailyBonusManager>(null, "DailyBonusManager");
        // The MainMenu object also serves as the canvas, and every panel below is its child.
        MainMenu menu = Add<MainMenu>(null, "MainMenu");
        GameObject canvas = menu.gameObject;

        GameObject menuUI = Go(canvas, "MenuUI");
        Go(menuUI, "RemoveAdsButton");
        Add<Image>(menuUI, "GetFreeCoins");

        GameObject levelUI = Go(canvas, "LevelSelectionUI", false);
        GameObject loading = Go(canvas, "LoadingUi", false);
        // The Loading component's fields are wired now, under the inactive LoadingUi.
        Fill(loading.AddComponent<Loading>());
        // This field is set directly and Fill is never run on LevelSelection.
        levelUI.AddComponent<LevelSelection>().Loading = loading;
        ScrollRectSnap snap = Add<ScrollRectSnap>(levelUI, "Chapters");
        GameObject content = Go(snap.gameObject, "content");
        snap.content = content.transform;
        GameObject levels = Go(content, "Levels");
        levels.AddComponent<Levels>();
        for (int i = 1; i <= 60; i++)
        {
            // Chapter 1 buttons are named Button1 to Button60. Every button but the first gets
            // LevelUnlock.
            LevelButton(levels, "Button" + i, i > 1, false);
        }
        // c starts at 1, so this builds Chapter2 to Chapter4, whose buttons are named after their
        // level scenes, Level1005 for the fifth of Chapter2.
        for (int c = 1; c < Chapters.Length; c++)
        {
            GameObject chapter = Go(content, "Chapter" + (c + 1));
            for (int i = 1; i <= 60; i++)
            {
                LevelButton(chapter, string.Format(Chapters[c], i), false, true);
            }
        }

        Go(canvas, "ExitUi", false);
        GameObject settings = Go(canvas, "SettingsUI", false);
        foreach (string name in new[] { "SoundButtonImage", "MusicButtonImage", "NotificationButtonImage", "fireButtonImage" })
        {
            Add<Image>(settings, name);
        }
        Add<Text>(settings, "fireOrientText");
        // Index 0 is the off sprite and index 1 the on sprite.
        menu.toggleSprites = new[] { new Sprite { name = "toggleOff" }, new Sprite { name = "toggleOn" } };

        GameObject characters = Go(canvas, "CharacterUI", false);
        GameObject[] character = Children(characters, "Character", 6);
        // Only Character1 to Character5 get Buy, Try and Price, so cBuyButton[0] belongs to
        // Character1. Select and Selected cover all six.
        menu.cBuyButton = character.Skip(1).Select(c => Go(c, "Buy")).ToArray();
        menu.cTryButton = character.Skip(1).Select(c => Go(c, "Try")).ToArray();
        menu.cPriceTag = character.Skip(1).Select(c => Go(c, "Price")).ToArray();
        menu.cSelectButton = character.Select(c => Go(c, "Select")).ToArray();
        menu.cSelectedState = character.Select(c => Go(c, "Selected")).ToArray();

        GameObject weaponry = Go(canvas, "weaponryUI");
        foreach (string name in new[] { "BuyButton", "TryButton", "SelectButton", "PriceTag", "movielogo" })
        {
            Go(weaponry, name);
        }
        GameObject video = Go(weaponry, "WatchRewardedAd");
        video.AddComponent<Button>();
        Add<Text>(video, "videocount");
        Add<Text>(video, "TotalvideoCount");
        Go(video, "avlibletxt");
        Go(video, "notavlibletxt", false);
        menu.Weapon = Children(weaponry, "Weapon", 10);
        menu.WeaponButton = Children(weaponry, "WeaponButton", 10);
        foreach (GameObject button in menu.WeaponButton)
        {
            Go(button, "Highlight", false);
        }

        GameObject coinShop = Go(canvas, "CoinShopUI");
        // Each of the four panels gets its own Coins text, in this order.
        menu.TotalCoins = new[] { menuUI, weaponry, characters, coinShop }.Select(panel => Add<Text>(panel, "Coins")).ToArray();
        Go(canvas, "NoMoney", false);
        // Filled after all the menu objects above exist, so MainMenu fields named like them link
        // to them instead of getting new children. Fields already set above stay as they are.
        Fill(menu);

        GameObject panel = Go(canvas, "dailyBonusPanel", false);
        bonus.dailyBonusItems = new DailyBonusItem[30];
        for (int i = 0; i < 30; i++)
        {
            // Each entry is named Day1 to Day30 and has its own DailyBonusData named the same.
            DailyBonusItem item = Add<DailyBonusItem>(panel, "Day" + (i + 1));
            item.image = item.gameObject.AddComponent<Image>();
            item.anim = item.gameObject.AddComponent<Animator>();
            item.awarded = Go(item.gameObject, "Awarded", false);
            item.data = ScriptableObject.CreateInstance<DailyBonusData>();
            item.data.name = item.name;
            item.data.selectedImage = new Sprite { name = "selectedImage" };
            item.data.unselectedImage = new Sprite { name = "unselectedImage" };
            bonus.dailyBonusItems[i] = item;
        }
        bonus.dailyBonusPanel = panel;
        bonus.mainmenu = menuUI;
        bonus.levelselect = levelUI;
        bonus.character = characters;
        bonus.Guns = weaponry;
        bonus.backbutton = Go(panel, "backbutton");
        bonus.Claimbutton = Go(panel, "Claimbutton");

        Add<MyAdsManager>(null, "MyAdsManager");
        // Under the menu panel: it shows the current weapon each time the menu comes back.
        MenuCharacter hero = Add<MenuCharacter>(menuUI, "MenuCharacter");
        hero.gameObject.AddComponent<Animator>();
        // Gun0 to Gun9, matching the ten weapons in the menu's shop.
        hero.weapons = Children(hero.gameObject, "Gun", 10);
    }

    /// <summary>
    /// A level button: its text first, then the stars it earned; chapter 1 unlocks by the level
    /// before (LevelUnlock), chapters 2 to 4 show a lock (LevelLocked).
    /// </summary>
    static void LevelButton(GameObject chapter, string name, bool unlock, bool locked)
    {
        GameObject button = Go(chapter, name);
        Text text = Add<Text>(button, "Text");
        // The Text is created first so that it is child 0, which ButtonScript reads as the
        // button's label.
        text.text = name;
        button.AddComponent<Image>();
        button.AddComponent<ButtonScript>();
        if (unlock)
        {
            button.AddComponent<LevelUnlock>().previousetxt = text;
        }
        LevelStars stars = Add<LevelStars>(button, "Stars");
        // The three stars start hidden and are shown only by LevelStars.
        stars.Stars = Children(stars.gameObject, "Star", 3, false);
        if (locked)
        {
            Add<LevelLocked>(button, "Lock");
        }
    }

    static void Level(string name)
    {
        // The InGameUI object is the level canvas, and the panels below are its children.
        InGameUI ui = Add<InGameUI>(null, "InGameUI");
        GameObject canvas = ui.gameObject;
        GameObject hud = Go(canvas, "HudUI");
        Add<Text>(hud, "LevelNo");
        Add<Text>(hud, "LaserCountText");
        Add<Text>(hud, "currentlvltxt");
        Go(hud, "ThePauseButton");
        // The hand is the only tutorial hint. Level1 passes the same array to TutorialManager.
        ui.Tutorial = new[] { Go(hud, "TutorialHand") };
        Go(hud, "shootLeftBtn");
        Go(hud, "shootRightBtn");
        // Outside the HUD: GameOver hides it by name.
        Go(canvas, "Shoot");
        Go(canvas, "PauseUi", false);
        Fill(Add<GameOver>(canvas, "GameOverUi", false));
        Go(canvas, "gameoverfinal", false);
        Stars complete = Add<Stars>(canvas, "GameCompleteUI", false);
        // Set before Fill, so the three star objects are kept and only the remaining fields get
        // wired.
        complete.stars = Children(complete.gameObject, "Star", 3, false);
        foreach (string banner in new[] { "chap1", "chap2", "chap3", "lastlevel" })
        {
            Go(complete.gameObject, banner, false);
        }
        Go(complete.gameObject, "DoubleCoinRewardVideoButton");
        Fill(complete);
        Go(canvas, "TutorialUi", false);
        Go(canvas, "gotitUi", false);
        Go(canvas, "release", false);
        Fill(Add<AchievementsButton>(canvas, "AchievementsPanel", false));
        // Filled after the level's panels exist, so InGameUI fields named like them link to them.
        Fill(ui);

        Add<GameManager>(null, "GameManager").levelData = levelData;
        Fill(Add<SoundController>(null, "SoundController"));
        for (int i = 1; i <= 2; i++)
        {
            GameObject stickman = Go(null, "Stickman" + i);
            // Both stickmen carry the Stickman tag that GameManager counts. The level is complete
            // once none remain.
            stickman.tag = "Stickman";
            stickman.AddComponent<Collider2D>();
        }
        PrisonerScript prisoner = Add<PrisonerScript>(null, "Prisoner");
        prisoner.anim = prisoner.gameObject.AddComponent<Animator>();
        prisoner.renderer = prisoner.gameObject.AddComponent<SkinnedMeshRenderer>();
        // Set by hand before Fill, because Fill skips a field that already has a value.
        prisoner.renderer.material = new Material { name = "material" };
        Fill(prisoner);
        Add<GuardNew>(null, "Guard");
        ParentExplosive barrel = Add<ParentExplosive>(null, "Explosive");
        barrel.gameObject.AddComponent<Collider2D>();
        inputExplosive zone = Add<inputExplosive>(barrel.gameObject, "BlastZone");
        zone.gameObject.AddComponent<Collider2D>();
        // The blast zone is a child of the barrel and points back to it, so its finds can be
        // stored on the barrel.
        zone.parents = barrel;

        Weapon gun = Add<Weapon>(null, "Gun");
        // The laser fades from opaque red to transparent red over 20 units.
        gun.startColor = new Color(1f, 0f, 0f, 1f);
        gun.endColor = new Color(1f, 0f, 0f, 0f);
        gun.laserLength = 20f;
        Add<line>(gun.gameObject, "Laser").gameObject.AddComponent<LineRenderer>();
        PlayAnimOnKeyUp projectile = gun.gameObject.AddComponent<PlayAnimOnKeyUp>();
        projectile.mainProjectile = Go(gun.gameObject, "Projectile", false);
        projectile.mainParticleSystem = projectile.mainProjectile.AddComponent<ParticleSystem>();
        Add<InputController>(null, "InputController");
        Camera camera = Add<Camera>(null, "Main Camera");

        // Only Level1 gets a TutorialManager, and it hides the same hint objects the HUD shows.
        if (name == "Level1")
        {
            Add<TutorialManager>(null, "TutorialManager").hints = ui.Tutorial;
        }
        if (name == "WeaponsTest")
        {
            TryScene tryScene = Add<TryScene>(null, "TryScene");
            // Ten weapons and six characters, the same counts as the menu's shops, indexed from 0
            // by TryScene.
            tryScene.weapons = Children(tryScene.gameObject, "Weapon", 10);
            tryScene.characters = Children(tryScene.gameObject, "Character", 6);
            Inputsc input = Add<Inputsc>(null, "Inputsc");
            input.MainCam = camera;
            input.myRectT = Go(input.gameObject, "Rect").AddComponent<RectTransform>();
        }
    }
}
