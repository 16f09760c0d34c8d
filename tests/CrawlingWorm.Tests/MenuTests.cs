// The boot, menus, avatar scene, shop, purchases, sound and debug helpers, one test each, run through the
// host's scenes and typed commands.
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Saved settings as TestWorld exposes them; the tests read them back after the game code has
    /// written them.
    /// </summary>
    static IPrefsManage Prefs { get { return TestWorld.Prefs; } }
    /// <summary>
    /// The tests expect build index 0 for the boot scene, 1 for the menu, 2 for the game, 3 for the
    /// avatar scene and 4 for the shop.
    /// </summary>
    static int Scene { get { return SceneManager.GetActiveScene().buildIndex; } }

    /// <summary>One typed command; a wrong command or path fails the test.</summary>
    static string Run(string line)
    {
        string output = Host.Run(line);
        // Checking for the host's "error: " marker stops the test at the first bad command or
        // path, so later steps never run against the wrong scene.
        Assert.DoesNotContain("error: ", output);
        return output;
    }

    /// <summary>
    /// Lines run in order, each checked through Run; the first failing line ends the test.
    /// </summary>
    static void Runs(params string[] lines) { foreach (string line in lines) Run(line); }

    /// <summary>
    /// Both helpers look an object up by its full hierarchy path through Host.Find and read one
    /// component from it.
    /// </summary>
    static Animator Ani(string path) { return Host.Find(path).GetComponent<Animator>(); }
    static string Text(string path) { return Host.Find(path).GetComponent<Text>().text; }

    /// <summary>A fresh boot, waited into the menu.</summary>
    static void Menu()
    {
        // The boot test shows the menu opening between 1.8 s and 2.2 s, so this wait is long
        // enough to reach scene 1.
        Host.Boot();
        Run("wait 2.2");
        Assert.Equal(1, Scene);
    }

    /// <summary>The sounds played by running the lines.</summary>
    static string SoundsOf(params string[] lines)
    {
        // Only sounds logged after this count are returned: with 3 entries before and 5 after,
        // entries 3 and 4 are joined with " | ". An empty string means nothing played.
        int from = StandIn.Sounds.Count;
        Runs(lines);
        return string.Join(" | ", StandIn.Sounds.GetRange(from, StandIn.Sounds.Count - from));
    }

    /// <summary>The AudioMain source that plays the music (the looping one).</summary>
    static AudioSource Music()
    {
        // AudioMain carries several sources; the first looping one in component order is taken as
        // the music, and null is returned if none loops.
        foreach (AudioSource a in GameObject.Find("AudioMain").GetComponents<AudioSource>()) if (a.loop) return a;
        return null;
    }

    /// <summary>
    /// The first entry of the snake list is the head; comparing its position over time shows
    /// whether the snake is moving.
    /// </summary>
    static Vector3 Head() { return ManageTemplate<PlayerManage>.Instance.mSnakeList[0].position; }

    [Fact]
    public void Boot_WritesFirstRunDefaults_ThenOpensTheMenuAfterTheLoadTime()
    {
        // All of these are read right after Boot, before any wait, so the first-run defaults are
        // written as the game starts. The unlock count of 4 matches the four props the avatar test
        // finds already unlocked.
        Host.Boot();
        Assert.Equal(0, Scene);
        Assert.Equal(4, Prefs.mPropUnlockData);
        Assert.True(Prefs.mGetHeroPurchaseData(0));
        Assert.False(Prefs.mGetHeroPurchaseData(1));
        Assert.True(Prefs.mIsMusic && Prefs.mIsSound);
        Assert.Equal(110, ManageTemplate<BaseDatas>.Instance.mPropPriceArray[5]);

        // The two waits bracket the switch: still in the boot scene after 1.8 s, and in the menu
        // after 2.2 s in all.
        Run("wait 1.8");
        Assert.Equal(0, Scene);
        Run("wait 0.4");
        Assert.Equal(1, Scene);
        Assert.NotNull(GameObject.Find("MenuCanvas/LoginPanel"));
    }

    [Fact]
    public void Menu_FirstLoginGuide_Option_Avatar_Shop_Play()
    {
        // The guide is closed when the menu opens and opens one second later, on this first login
        // only.
        Menu();
        Assert.False(Ani("MenuCanvas/GuidePanel").GetBool("IsOpen"));
        Run("wait 1");                                       // the login panel's clip: the first login's guide
        Assert.True(Ani("MenuCanvas/GuidePanel").GetBool("IsOpen"));
        Assert.Equal(1, Prefs.mLoginNum);
        Run("tap MenuCanvas/GuidePanel Btn_Exit");

        Run("tap MenuCanvas/LoginPanel Btn_option MenuCanvas/OptionPanel");
        Assert.True(Ani("MenuCanvas/OptionPanel").GetBool("IsOpen"));

        // Returning from the avatar scene reopens the menu, but the guide stays closed and the
        // login count stays at 1. Starting the game is what raises it to 2.
        Runs("tap MenuCanvas/LoginPanel Btn_avatar", "wait 0.1");
        Assert.Equal(3, Scene);
        Runs("tap MenuAvatarCanvas/AvatarPanel Btn_Back", "wait 1.2");
        Assert.False(Ani("MenuCanvas/GuidePanel").GetBool("IsOpen"));   // only the first login
        Assert.Equal(1, Prefs.mLoginNum);
        Runs("tap MenuCanvas/LoginPanel Btn_shopCart", "wait 0.1");
        Assert.Equal(4, Scene);
        Runs("tap PurchaseCanvas/PurchasePanel Btn_Back", "wait 0.1", "tap MenuCanvas/LoginPanel Btn_PlayGame", "wait 0.1");
        Assert.Equal(2, Scene);
        Assert.Equal(2, Prefs.mLoginNum);
    }

    [Fact]
    public void Options_MusicSoundGuideCreditsRestore_ThenExitAndBackInTheGame()
    {
        Menu();
        // Each command is this prefix followed by a button name, so one tap string serves every
        // option button.
        const string opt = "tap MenuCanvas/OptionPanel ";
        // A tap on Btn_Music changes three things together: the label, the mute flag of the
        // looping music source and the saved flag. A second tap puts them back.
        Run(opt + "Btn_Music");
        Assert.Equal("off", Text("MenuCanvas/OptionPanel/MusicButton/Text"));
        Assert.True(Music().mute);
        Assert.False(Prefs.mIsMusic);
        Run(opt + "Btn_Music");
        Assert.Equal("on", Text("MenuCanvas/OptionPanel/MusicButton/Text"));
        Assert.True(Prefs.mIsMusic);

        Assert.Equal("", SoundsOf(opt + "Btn_Sound", opt + "Btn_Instructions"));   // effects silent from now
        Assert.Equal("off", Text("MenuCanvas/OptionPanel/SoundButton/Text"));
        Assert.False(Prefs.mIsSound);
        Assert.True(Ani("MenuCanvas/GuidePanel").GetBool("IsOpen"));

        // The option panel is opened again before Credits. By 0.5 s later, the credits' clip has
        // closed it.
        Runs("tap MenuCanvas/LoginPanel Btn_option MenuCanvas/OptionPanel", opt + "Btn_Credits", "wait 0.5");
        Assert.False(Ani("MenuCanvas/OptionPanel").GetBool("IsOpen"));   // the credits' clip closes the options
        // Fired lists animation events in the order they fired; a click runs the credits panel
        // through both start and end.
        Run("click MenuCanvas/CreditsPanel");
        Assert.Equal(new[] { "start", "end" }, Ani("MenuCanvas/CreditsPanel").Fired);

        // Only the failed panel's start event fires, and the loading panel is left closed.
        Run(opt + "Btn_RestPurchase");                       // unpaid store: nothing to restore
        Assert.Equal(new[] { "start" }, Ani("MenuCanvas/FailedPanel").Fired);
        Assert.False(Ani("MenuCanvas/LoadingPanel").GetBool("IsOpen"));

        // Pausing in the game opens the in-game option panel, and Exit opens the exit box on top
        // of it. Closing the box leaves the option panel open.
        Runs("tap MenuCanvas/LoginPanel Btn_PlayGame", "wait 4.2", "tap GameCanvas/SceneUI Btn_Pause",
             "tap MenuGameCanvas/OptionPanel Btn_Exit");
        Assert.True(Ani("MenuGameCanvas/OptionPanel").GetBool("IsOpen"));
        Assert.True(Ani("MenuGameCanvas/ExitBox").GetBool("IsOpen"));
        Run("tap MenuGameCanvas/ExitBox Btn_CloseBox");
        Assert.False(Ani("MenuGameCanvas/ExitBox").GetBool("IsOpen"));
        // The head position is taken before Back so that a changed position 0.5 s later shows the
        // snake running again.
        Vector3 at = Head();
        Runs("tap MenuGameCanvas/OptionPanel Btn_Back", "wait 0.5");
        Assert.False(Ani("MenuGameCanvas/OptionPanel").GetBool("IsOpen"));
        Assert.NotEqual(at, Head());

        // Btn_LoadScene with the argument 1 leaves the game for the menu scene.
        Runs("tap GameCanvas/SceneUI Btn_Pause", "tap MenuGameCanvas/OptionPanel Btn_Exit",
             "tap MenuGameCanvas/ExitBox Btn_LoadScene 1");
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void Guide_PagesSlideAndStopAtTheEnds_ExitResets()
    {
        Menu();
        const string guide = "tap MenuCanvas/GuidePanel ";
        // The strip of pages slides sideways, while Sel marks the current page. Page0..Page4 each
        // have their own animator.
        Transform pages = Host.Find("MenuCanvas/GuidePanel/Guide").transform;
        Transform sel = Host.Find("MenuCanvas/GuidePanel/Sel").transform;
        Animator[] page = new Animator[5];
        for (int i = 0; i < 5; i++) page[i] = Ani("MenuCanvas/GuidePanel/Guide/Page" + i);

        Run("wait 1.5");                                     // the first login opens the guide; its clip starts page 0
        Assert.True(page[0].GetBool("IsStart"));
        Runs(guide + "Btn_Left", "wait 0.3");
        Assert.Equal(0f, pages.localPosition.x);             // no page left of the first

        // Each step moves the strip by -890 and the marker by +40. Page n therefore sits at -890n
        // with the marker at -80 + 40n: page 1 gives -890 and -40.
        Runs(guide + "Btn_Right", "wait 0.3");
        Assert.Equal(-890f, pages.localPosition.x);
        Assert.Equal(-40f, sel.localPosition.x);
        Assert.True(page[1].GetBool("IsStart"));
        Assert.False(page[0].GetBool("IsStart"));

        // Four Next taps from page 1 would pass the last page, but the strip stops at page 4. That
        // gives 4 × -890 = -3560, with the marker at -80 + 160 = 80.
        for (int i = 0; i < 4; i++) Runs("tap MenuCanvas/GuidePanel/Guide Next", "wait 0.3");
        Assert.Equal(-3560f, pages.localPosition.x);         // stopped at the last page
        Assert.Equal(80f, sel.localPosition.x);
        Assert.True(page[4].GetBool("IsStart"));

        // One step back from page 4 lands on page 3: 3 × -890 = -2670.
        Runs(guide + "Btn_Left", "wait 0.3");
        Assert.Equal(-2670f, pages.localPosition.x);

        // Exit does more than close the panel: it resets the strip, the marker and every page's
        // IsStart flag.
        Run("tap MenuCanvas/GuidePanel/Guide Exit");
        Assert.False(Ani("MenuCanvas/GuidePanel").GetBool("IsOpen"));
        Assert.Equal(0f, pages.localPosition.x);
        Assert.Equal(-80f, sel.localPosition.x);
        Assert.All(page, a => Assert.False(a.GetBool("IsStart")));
    }

    [Fact]
    public void Avatar_ListScrollBuyPlayAndPropText()
    {
        Menu();
        const string panel = "MenuAvatarCanvas/AvatarPanel";
        Runs("prefs RoleBuyData 3", "tap MenuCanvas/LoginPanel Btn_avatar", "wait 0.1");   // heroes 0 and 1 bought
        Assert.Equal(3, Scene);
        // Heads of the 32 avatars carry a material unless the hero is bought; with heroes 0 and 1
        // bought, only indices above 1 have one.
        for (int i = 0; i < 32; i++)
            Assert.Equal(i > 1, Host.Find(panel + "/PanelScroll/ScrollRect/Avatar" + i.ToString("00") + "/Head").GetComponent<Image>().material != null);
        // With 4 props unlocked, Prop00..Prop03 hide their price, and Prop04 is the first to show
        // one.
        Assert.False(Host.Find(panel + "/PropScroll/PropGridLayout/Prop03/Price").activeSelf);   // 4 props unlocked
        Assert.Equal("100", Text(panel + "/PropScroll/PropGridLayout/Prop04/Price/Text"));
        Assert.True(Host.Find(panel + "/PropScroll/PropGridLayout/Prop04/Price").activeSelf);

        // Scrolling halfway along the list settles on Avatar15, whose scale reaches 1 within two
        // decimals.
        Runs("scroll " + panel + "/PanelScroll 0.5", "wait 1");
        Assert.Equal("Emily", Text(panel + "/HeadBG/AvatarName"));
        Assert.Equal(1f, Host.Find(panel + "/PanelScroll/ScrollRect/Avatar15").transform.localScale.x, 2);
        // For a hero not bought, the price image shows and the play image is hidden; buying swaps
        // them.
        Image price = Host.Find(panel + "/Price").GetComponent<Image>(), play = Host.Find(panel + "/Play").GetComponent<Image>();
        Assert.True(price.enabled && !play.enabled);

        Runs("tap " + panel + " Btn_Play", "wait 0.1", "tap " + panel + " Btn_Buy");   // locked: no game; unpaid: no hero
        Assert.Equal(3, Scene);
        Assert.Contains("Purchase failed: Emily", StandIn.Log);
        Assert.False(Prefs.mGetHeroPurchaseData(15));

        // Purchases succeed from here on in this test.
        BillingStore.PayForTests(true);
        Run("tap " + panel + " Btn_Buy");
        Assert.True(Prefs.mGetHeroPurchaseData(15));
        Assert.True(play.enabled && !price.enabled);
        Assert.Null(Host.Find(panel + "/PanelScroll/ScrollRect/Avatar15/Head").GetComponent<Image>().material);

        // Pressing down on a prop opens its dialog within 0.2 s, and releasing closes it.
        Runs("down " + panel + "/PropScroll/PropGridLayout/Prop05", "wait 0.2");
        Assert.True(Host.Find(panel + "/PropDialog").activeSelf);
        Assert.Equal("Balloon : ", Text(panel + "/PropDialog/Name"));
        Run("up " + panel + "/PropScroll/PropGridLayout/Prop05");
        Assert.False(Host.Find(panel + "/PropDialog").activeSelf);

        Runs("scroll " + panel + "/PanelScroll -0.05", "wait 1");          // pulled past the first hero
        Assert.DoesNotContain(StandIn.Log, line => line.Contains("Exception"));
        Assert.Equal("Matthew", Text(panel + "/HeadBG/AvatarName"));
        Assert.Equal(0, PlayerGlobal.mRoleID);
        // A small scroll moves on to hero 1, which the prefs line marked as bought, so Play starts
        // the game with that hero's head skin.
        Runs("scroll " + panel + "/PanelScroll 0.05", "wait 1");
        Assert.Equal("Aiden", Text(panel + "/HeadBG/AvatarName"));
        Runs("tap " + panel + " Btn_Play", "wait 3.2");
        Assert.Equal(2, Scene);
        Assert.Equal(1, Prefs.mCurrentHero);
        Assert.NotNull(Host.FindOrNull("Snake/Head/Skin/head01(Clone)"));
    }

    [Fact]
    public void Shop_UnpaidFails_PayingOpensTheAvatarScene_BackToMenu()
    {
        Menu();
        // Argument 4 selects the item that unlocks all heroes. Unpaid, it fires only the failed
        // panel's start event and leaves the flag false.
        Runs("tap MenuCanvas/LoginPanel Btn_shopCart", "wait 0.1", "tap PurchaseCanvas/PurchasePanel Btn_Buy 4");
        Assert.Equal(new[] { "start" }, Ani("PurchaseCanvas/FailedPanel").Fired);
        Assert.False(Ani("PurchaseCanvas/LoadingPanel").GetBool("IsOpen"));
        Assert.False(Prefs.mIsAllHerosUnlocked);

        Runs("tap PurchaseCanvas/PurchasePanel Btn_Back", "wait 0.1");
        Assert.Equal(1, Scene);

        // Once paid, the same item sets the flag and moves straight to the avatar scene.
        Runs("tap MenuCanvas/LoginPanel Btn_shopCart", "wait 0.1");
        BillingStore.PayForTests(true);
        Runs("tap PurchaseCanvas/PurchasePanel Btn_Buy 4", "wait 0.1");
        Assert.True(Prefs.mIsAllHerosUnlocked);
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void Purchase_GoldFromTheShop_UnlocksPropsInPriceOrder_SeenInTheAvatarScene()
    {
        Menu();
        // Item 0 pays gold, which is spent on props in price order. The next price, 32,000 for
        // Prop21, is more than the 11,640 left, so unlocking stops at 21 props.
        BillingStore.PayForTests(true);
        Runs("tap MenuCanvas/LoginPanel Btn_shopCart", "wait 0.1", "tap PurchaseCanvas/PurchasePanel Btn_Buy 0", "wait 0.1");
        Assert.Equal(3, Scene);
        Assert.Equal(21, Prefs.mPropUnlockData);             // 100,000 gold: props 4..20
        Assert.Equal(11640, Prefs.mPropUnlockGold);
        const string grid = "MenuAvatarCanvas/AvatarPanel/PropScroll/PropGridLayout/Prop";
        Assert.False(Host.Find(grid + "20/Price").activeSelf);
        Assert.Null(Host.Find(grid + "20/Icon").GetComponent<Image>().material);
        Assert.True(Host.Find(grid + "21/Price").activeSelf);
        Assert.Equal("32,000", Text(grid + "21/Price/Text"));
    }

    [Fact]
    public void Sound_MusicByScene_ButtonsAndSwipes_SilentWithSoundOff()
    {
        Host.Boot();
        // Within the first 2.6 s, the menu music starts and is followed by the four buttonStart
        // sounds in order.
        Assert.Equal("AudioMain: sound_bg_generic | PlayButton: buttonStart1 | PlayButton: buttonStart2"
            + " | PlayButton: buttonStart3 | PlayButton: buttonStart4", SoundsOf("wait 2.6"));   // the menu opens
        Assert.Equal("AudioMain: buttonDown | AudioMain: panelOpen",
            SoundsOf("tap MenuCanvas/LoginPanel Btn_option MenuCanvas/OptionPanel", "wait 0.2"));

        // Contains matches the joined substring, so the three countdown ticks, go and the game
        // music must play in exactly that order.
        string start = SoundsOf("tap MenuCanvas/LoginPanel Btn_PlayGame", "wait 3.2");
        Assert.Contains("CountdownBox: countdown_cd | CountdownBox: countdown_cd | CountdownBox: countdown_cd"
            + " | CountdownBox: countdown_go | AudioMain: sound_bg_game_pass1", start);
        Assert.Contains("TouchPanel: turn", SoundsOf("swipe up"));

        // The sound switch silences effects only. Back, a swipe and a second of play log nothing,
        // while the looping game music keeps playing unmuted.
        Runs("wait 1", "tap GameCanvas/SceneUI Btn_Pause", "tap MenuGameCanvas/OptionPanel Btn_Sound");
        Assert.Equal("", SoundsOf("tap MenuGameCanvas/OptionPanel Btn_Back", "swipe down", "wait 1"));
        AudioSource music = Music();
        Assert.True(music.isPlaying && !music.mute);
        Assert.Equal("sound_bg_game_pass1", music.clip.name);
    }

    [Fact]
    public void Debug_RightClickFlashesAvatarButton_MiddleClickClearsSavedData()
    {
        Menu();
        Transform button = Host.Find("MenuCanvas/LoginPanel/AvatarButton").transform;
        // The right mouse button makes the avatar button grow; 0.4 s later its scale is above 1.2.
        Runs("mouse 1", "wait 0.4");
        Assert.True(button.localScale.x > 1.2f, "scale " + button.localScale.x);

        // The middle button clears saved data, leaving values below the first-run defaults: no
        // props unlocked, hero 0 not bought and music off.
        Run("mouse 2");
        Assert.Equal(0, Prefs.mPropUnlockData);
        Assert.False(Prefs.mGetHeroPurchaseData(0));
        Assert.False(Prefs.mIsMusic);
    }
}
