// Host: scenes 0 (boot), 1 (menu), 3 (avatar), 4 (shop), 5 (guide) built in C# as the scripts look them up,
// with public fields wired as the inspector would; scene 2 (game) is in GameScene.cs.
using UnityEngine;
using UnityEngine.UI;
using CALNELIA.Audio;

public static partial class Scenes
{
    public static void RegisterAll()
    {
        StandIn.SetScene(0, Boot);
        StandIn.SetScene(1, Menu);
        StandIn.SetScene(2, Game);
        StandIn.SetScene(3, Avatar);
        StandIn.SetScene(4, Shop);
        StandIn.SetScene(5, Guide);
    }

    #region Scene 0: boot
    /// <summary>Main loads the menu in the background and lets it open after mLoadTime.</summary>
    static void Boot()
    {
        Camera();
        Animator loadingBox = Build.Panel("LoadingBox", Build.Go("Canvas")).GetComponent<Animator>();
        Main main = Build.Go<Main>("Main");
        main.mLoadingBox = loadingBox;
        main.mLoadTime = 2f;
    }
    #endregion

    #region Scene 1: menu
    static void Menu()
    {
        Camera();
        Build.Go<AudioMain>("AudioMain");
        Build.Go<_DeleteAllPrefa_>("_DeleteAllPrefa_");

        GameObject canvas = Build.Go("MenuCanvas");

        Animator guide = GuidePanel(canvas);
        Animator loading = Build.Panel("LoadingPanel", canvas).GetComponent<Animator>();
        Animator failed = Build.Panel("FailedPanel", canvas, "Restore failed").GetComponent<Animator>();

        // login panel: Play, Shop, Avatar, Option
        GameObject login = Build.Panel("LoginPanel", canvas);
        login.AddComponent<LoginPanelManage>()._ani_GuidePanel = guide;
        Build.Clip(login, null, 1f, "Event_StartWind");                   // its opening clip: the first login's guide
        GameObject play = Build.Go("PlayButton", login);
        Build.Image("Image", play);
        Jingle(play)._isOnAwake = true;     // the start button's jingle as the menu opens
        Build.Go("ShopButton", login);
        Build.Go<AvatarButtonFlash>("AvatarButton", login)._curve = FlashCurve();
        Build.Go("OptionButton", login);

        OptionPanel(canvas, guide, loading, failed);
    }

    /// <summary>
    /// The credits panel (CreditsPanelManage: a click closes it) and the option panel (OptionPanelManage) with
    /// its buttons' texts, under parent, wired to each other and to the guide and the "restore purchases"
    /// loading and failed panels; the game's panel also holds its own buttons (exit, back). Returns the credits panel.
    /// </summary>
    static GameObject OptionPanel(GameObject parent, Animator guide, Animator loading, Animator failed, params string[] gameButtons)
    {
        GameObject credits = Build.Panel("CreditsPanel", parent, "Crawling Worm");
        CreditsPanelManage cpm = credits.AddComponent<CreditsPanelManage>();
        Build.Clip(credits, "start", 0.5f, "Event_CloseOptionPanel");

        GameObject option = Build.Panel("OptionPanel", parent);
        OptionPanelManage opm = option.AddComponent<OptionPanelManage>();
        opm._ani_GuidePanel = guide;
        opm._ani_CreditsPanel = credits.GetComponent<Animator>();
        opm._loadingPanel = loading;
        opm._Failedpanel = failed;
        opm.mMusicText = Build.Text("Text", Build.Go("MusicButton", option));
        opm.mSoundText = Build.Text("Text", Build.Go("SoundButton", option));
        foreach (string b in new[] { "InstructionsButton", "CreditsButton", "RestoreButton" })
            Build.Go(b, option);
        foreach (string b in gameButtons)
            Build.Go(b, option);
        cpm._ani_optionPanel = option.GetComponent<Animator>();
        return credits;
    }

    /// <summary>
    /// The guide (GuidePanelManage): five pages side by side 890 apart under "Guide" (with GuideNextChange,
    /// which the pages' Next/Exit call), and the page marker "Sel" (40 apart, y 525); returns its Animator.
    /// </summary>
    static Animator GuidePanel(GameObject parent)
    {
        GameObject panel = Build.Panel("GuidePanel", parent);
        GuidePanelManage gpm = panel.AddComponent<GuidePanelManage>();
        gpm._ani = panel.GetComponent<Animator>();
        Build.Clip(panel, "IsOpen", 0.5f, "Event_Start");                 // page 0 starts as the guide opens
        GameObject pages = Build.Go("Guide", panel);
        pages.AddComponent<GuideNextChange>();
        gpm._guide = pages.transform;
        gpm._anis = new Animator[5];
        for (int i = 0; i < 5; i++) gpm._anis[i] = Build.Go("Page" + i, pages, 890 * i).AddComponent<Animator>();
        gpm._sel = Build.Image("Sel", panel).transform;
        gpm._sel.localPosition = new Vector3(-80, 525, 0);
        return gpm._ani;
    }
    #endregion

    #region Scene 3: avatar
    /// <summary>
    /// MenuAvatarCanvas/AvatarPanel: the hero list (PanelScroll: ScrollRect, IScrollAvatarManage, SoundSimple;
    /// its content "ScrollRect" holds 32 cells 5 units apart, each with an Image+Animator child), the name,
    /// the price/play images, the prop list (PropScroll/PropGridLayout: 32 props with icon, price, name and a
    /// PropDialog each) and the prop dialog box.
    /// </summary>
    static void Avatar()
    {
        Camera();
        Build.Go<AudioMain>("AudioMain");
        GameObject canvas = Build.Go("MenuAvatarCanvas");
        GameObject panel = Build.Panel("AvatarPanel", canvas);

        Build.Text("AvatarName", Build.Go("HeadBG", panel));

        GameObject heroScroll = Build.Go("PanelScroll", panel);
        ScrollRect heroRect = heroScroll.AddComponent<ScrollRect>();
        GameObject heroContent = Build.Go("ScrollRect", heroScroll);
        heroRect.content = heroContent.transform;
        for (int i = 0; i < 32; i++)
        {
            GameObject head = Build.Go("Head", Build.Go("Avatar" + i.ToString("00"), heroContent, AvatarSpacing * i));
            head.AddComponent<Image>();
            head.AddComponent<Animator>();
        }
        heroScroll.AddComponent<IScrollAvatarManage>()._ScrollRect = heroContent.transform;
        heroScroll.AddComponent<SoundSimple>()._audioData = Sound("Audio/Menu/lock_tick");   // a tick for each hero passing

        // prop dialog box (shown while a prop is held)
        GameObject dialog = Build.Go("PropDialog", panel);
        Text dName = Build.Text("Name", dialog);
        Text dLog = Build.Text("Log", dialog);
        Text dLog2 = Build.Text("Log2", dialog);

        // the list's scroll range runs from x -11.5 to -29.5: PropAudio rings when it is pulled past either end (-11 / -30)
        GameObject propScroll = Build.Go("PropScroll", panel, -11.5f, -6);
        ScrollRect propRect = propScroll.AddComponent<ScrollRect>();
        propRect.contentWidth = 18f;
        GameObject grid = Build.Go("PropGridLayout", propScroll);
        propRect.content = grid.transform;
        grid.AddComponent<PropAudio>();
        for (int i = 0; i < 32; i++)
        {
            GameObject prop = Build.Go("Prop" + i.ToString("00"), grid, 2 * i);
            Build.Image("Icon", prop);
            Build.Text("Text", Build.Go("Price", prop));
            Build.Text("Name", prop);
            PropDialog pd = prop.AddComponent<PropDialog>();
            pd.ID = i;
            pd._ob = dialog;
            pd._name = dName;
            pd._log = dLog;
            pd._log2 = dLog2;
        }

        AvatarPanelManage apm = panel.AddComponent<AvatarPanelManage>();
        apm.mImgPrice = Build.Image("Price", panel);
        apm.mImgPlay = Build.Image("Play", panel);
        apm.mMaterial = Resources.Load<Material>("Materials/Grey");   // the grey of locked heroes (placeholder art)
        apm.mScaleCurve = AvatarScaleCurve();
        Build.Go("BackButton", panel);
    }

    /// <summary>Units between heroes in the list.</summary>
    const float AvatarSpacing = 5f;

    /// <summary>A hero's scale by its distance from the centre (|x| / 27): the values IScrollAvatarEffect starts with.</summary>
    static AnimationCurve AvatarScaleCurve()
    {
        float w = 27f;
        return Build.Curve(0f, 1f, AvatarSpacing / w, 0.6090331f, 2 * AvatarSpacing / w, 0.3017392f,
                           3 * AvatarSpacing / w, 0.1729606f, 1f, 0.1f);
    }
    #endregion

    #region Scene 4: shop
    static void Shop()
    {
        Camera();
        Build.Go<AudioMain>("AudioMain");
        GameObject canvas = Build.Go("PurchaseCanvas");
        Animator loading = Build.Panel("LoadingPanel", canvas).GetComponent<Animator>();
        Animator failed = Build.Panel("FailedPanel", canvas).GetComponent<Animator>();
        Text failedText = Build.Text("Text", failed.gameObject, "Purchase failed");
        Animator purchased = Build.Panel("PurchasedPanel", canvas).GetComponent<Animator>();

        GameObject panel = Build.Panel("PurchasePanel", canvas);
        // a list going downwards whose scroll range runs from y -15.2 to 9.0: PurchaseAudio rings when it is
        // pulled past either end (-15.6 / 9.4); the host's scroll moves its content up by contentWidth at 1
        GameObject list = Build.Go("ShopScroll", panel, 0, -15.2f);
        ScrollRect rect = list.AddComponent<ScrollRect>();
        rect.contentWidth = 24.2f;
        GameObject content = Build.Go("Content", list);
        rect.content = content.transform;
        content.AddComponent<PurchaseAudio>();
        string[] products = { "Gold", "HeroRandom", "Hero", "Double", "HeroUnlockAll", "PropsUnlockAll", "Everything" };
        for (int i = 0; i < products.Length; i++)
            Build.Text("Buy" + i, content, products[i]).transform.localPosition = new Vector3(0, -3 * i, 0);
        Build.Go("BackButton", panel);

        PurchasePanelManage ppm = panel.AddComponent<PurchasePanelManage>();
        ppm._loadingPanel = loading;
        ppm._FailedPanel = failed;
        ppm._PurchasedPanel = purchased;
        ppm._txt_faild = failedText;
    }
    #endregion

    #region Scene 5: guide
    static void Guide()
    {
        Camera();
        Build.Go<AudioMain>("AudioMain");
        GameObject canvas = Build.Go("GuideCanvas");
        GuidePanel(canvas);
        Build.Go<MessageBoxManage>("BackButton", canvas);   // Btn_LoadScene 1
    }
    #endregion

    #region Helpers
    /// <summary>The main camera (orthographic, tagged MainCamera).</summary>
    static void Camera()
    {
        GameObject go = Build.Go("Main Camera");
        go.tag = "MainCamera";
        go.AddComponent<Camera>();
        go.transform.position = new Vector3(0, 0, -10);
    }

    /// <summary>Inspector-set sound data: a clip from Resources, a delay.</summary>
    static SAudioData Sound(string clip, float delay = 0f)
    {
        SAudioData d = new SAudioData();
        d.clip = Resources.Load<AudioClip>(clip);
        d.delayTime = delay;
        return d;
    }

    /// <summary>The start buttons' jingle (SoundStartButton): four notes 0.15 s apart.</summary>
    static SoundStartButton Jingle(GameObject go)
    {
        SoundStartButton s = go.AddComponent<SoundStartButton>();
        s._audioData = new SAudioData[4];
        for (int i = 0; i < 4; i++) s._audioData[i] = Sound("Audio/Menu/buttonStart" + (i + 1), 0.15f * i);
        return s;
    }

    /// <summary>The avatar button's pulse (AvatarButtonFlash: scale by time).</summary>
    static AnimationCurve FlashCurve()
    {
        return Build.Curve(0f, 1f, 0.5f, 1.3f, 1f, 1f);
    }
    #endregion
}
