// Host: scenes 0 (boot), 1 (menu), 3 (avatar), 4 (shop), 5 (guide) built in C# as the scripts look them up,
// with public fields wired as the inspector would; scene 2 is GameScene.Build.
using UnityEngine;
using UnityEngine.UI;
using CALNELIA.Audio;

public static class Scenes
{
    public static void RegisterAll()
    {
        StandIn.SetScene(0, Boot);
        StandIn.SetScene(1, Menu);
        StandIn.SetScene(2, GameScene.Build);
        StandIn.SetScene(3, Avatar);
        StandIn.SetScene(4, Shop);
        StandIn.SetScene(5, Guide);
    }

    #region Scene 0: boot
    /// <summary>Main loads the menu in the background and lets it open after mLoadTime.</summary>
    public static void Boot()
    {
        Camera();
        GameObject canvas = Build.Go("Canvas");
        Animator loadingBox = Build.Panel("LoadingBox", canvas.transform).GetComponent<Animator>();
        Main main = Build.Go<Main>("Main");
        main.mLoadingBox = loadingBox;
        main.mLoadTime = 2f;
    }
    #endregion

    #region Scene 1: menu
    public static void Menu()
    {
        Camera();
        Build.Go<AudioMain>("AudioMain");
        Build.Go<_DeleteAllPrefa_>("_DeleteAllPrefa_");

        GameObject canvas = Build.Go("MenuCanvas");

        Animator guide = GuidePanel(canvas.transform).GetComponent<Animator>();
        Animator loading = Build.Panel("LoadingPanel", canvas.transform).GetComponent<Animator>();
        Animator failed = Build.Panel("FailedPanel", canvas.transform).GetComponent<Animator>();
        Build.Text("Text", failed.transform, "Restore failed");

        // login panel: Play, Shop, Avatar, Option
        GameObject login = Build.Panel("LoginPanel", canvas.transform);
        Build.Add<LoginPanelManage>(login)._ani_GuidePanel = guide;
        GameObject play = Build.Go("PlayButton", login.transform);
        Build.Image("Image", play.transform);
        SoundStartButton start = Build.Add<SoundStartButton>(play);     // the start button's jingle as the menu opens
        start._isOnAwake = true;
        start._audioData = new SAudioData[4];
        for (int i = 0; i < 4; i++) start._audioData[i] = Sound("Audio/Menu/buttonStart" + (i + 1), 0.15f * i);
        Build.Go("ShopButton", login.transform);
        AvatarButtonFlash flash = Build.Add<AvatarButtonFlash>(Build.Go("AvatarButton", login.transform));
        flash._curve = Build.Curve(0f, 1f, 0.5f, 1.3f, 1f, 1f);
        Build.Go("OptionButton", login.transform);

        Animator credits = CreditsPanel(canvas.transform);
        GameObject option = OptionPanel(canvas.transform, guide, credits, loading, failed);
        credits.GetComponent<CreditsPanelManage>()._ani_optionPanel = option.GetComponent<Animator>();
    }

    /// <summary>The option panel (OptionPanelManage) with its buttons' texts, under parent; returns it.</summary>
    public static GameObject OptionPanel(Transform parent, Animator guide, Animator credits, Animator loading, Animator failed)
    {
        GameObject option = Build.Panel("OptionPanel", parent);
        OptionPanelManage opm = Build.Add<OptionPanelManage>(option);
        opm._ani_GuidePanel = guide;
        opm._ani_CreditsPanel = credits;
        opm._loadingPanel = loading;
        opm._Failedpanel = failed;
        opm.mMusicText = Build.Text("Text", Build.Go("MusicButton", option.transform).transform);
        opm.mSoundText = Build.Text("Text", Build.Go("SoundButton", option.transform).transform);
        foreach (string b in new[] { "InstructionsButton", "CreditsButton", "RestoreButton", "ExitButton", "BackButton" })
            Build.Go(b, option.transform);
        return option;
    }

    /// <summary>The credits panel (CreditsPanelManage: a click closes it); wire its _ani_optionPanel after.</summary>
    public static Animator CreditsPanel(Transform parent)
    {
        GameObject credits = Build.Panel("CreditsPanel", parent);
        Build.Text("Text", credits.transform, "Crawling Worm");
        Build.Add<CreditsPanelManage>(credits);
        return credits.GetComponent<Animator>();
    }

    /// <summary>
    /// The guide (GuidePanelManage): five pages side by side 890 apart under "Guide" (with GuideNextChange,
    /// which the pages' Next/Exit call), and the page marker "Sel" (40 apart, y 525).
    /// </summary>
    public static GameObject GuidePanel(Transform parent)
    {
        GameObject panel = Build.Panel("GuidePanel", parent);
        GuidePanelManage gpm = Build.Add<GuidePanelManage>(panel);
        gpm._ani = panel.GetComponent<Animator>();
        GameObject pages = Build.Go("Guide", panel.transform);
        Build.Add<GuideNextChange>(pages);
        gpm._guide = pages.transform;
        gpm._anis = new Animator[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject page = Build.Panel("Page" + i, pages.transform);
            page.transform.localPosition = new Vector3(890 * i, 0, 0);
            gpm._anis[i] = page.GetComponent<Animator>();
        }
        Image sel = Build.Image("Sel", panel.transform);
        sel.transform.localPosition = new Vector3(-80, 525, 0);
        gpm._sel = sel.transform;
        gpm._speed = 5;
        return panel;
    }
    #endregion

    #region Scene 3: avatar
    /// <summary>
    /// MenuAvatarCanvas/AvatarPanel: the hero list (PanelScroll: ScrollRect, IScrollAvatarManage, SoundSimple;
    /// its content "ScrollRect" holds 32 cells 5 units apart, each with an Image+Animator child), the name,
    /// the price/play images, the prop list (PropScroll/PropGridLayout: 32 props with icon, price, name and a
    /// PropDialog each) and the prop dialog box.
    /// </summary>
    public static void Avatar()
    {
        Camera();
        Build.Go<AudioMain>("AudioMain");
        GameObject canvas = Build.Go("MenuAvatarCanvas");
        GameObject panel = Build.Panel("AvatarPanel", canvas.transform);

        Build.Text("AvatarName", Build.Go("HeadBG", panel.transform).transform);

        GameObject heroScroll = Build.Go("PanelScroll", panel.transform);
        ScrollRect heroRect = Build.Add<ScrollRect>(heroScroll);
        GameObject heroContent = Build.Go("ScrollRect", heroScroll.transform);
        heroRect.content = heroContent.transform;
        for (int i = 0; i < 32; i++)
        {
            GameObject cell = Build.Go("Avatar" + i.ToString("00"), heroContent.transform);
            cell.transform.localPosition = new Vector3(AvatarSpacing * i, 0, 0);
            GameObject head = Build.Go("Head", cell.transform);
            Build.Add<Image>(head);
            Build.Add<Animator>(head);
        }
        IScrollAvatarManage isam = Build.Add<IScrollAvatarManage>(heroScroll);
        isam._ScrollRect = heroContent.transform;
        Build.Add<SoundSimple>(heroScroll)._audioData = Sound("Audio/Menu/lock_tick");   // a tick for each hero passing

        // prop dialog box (shown while a prop is held)
        GameObject dialog = Build.Go("PropDialog", panel.transform);
        Text dName = Build.Text("Name", dialog.transform);
        Text dLog = Build.Text("Log", dialog.transform);
        Text dLog2 = Build.Text("Log2", dialog.transform);

        GameObject propScroll = Build.Go("PropScroll", panel.transform);
        // the list's scroll range runs from x -11.5 to -29.5: PropAudio rings when it is pulled past either end (-11 / -30)
        propScroll.transform.localPosition = new Vector3(-11.5f, -6, 0);
        ScrollRect propRect = Build.Add<ScrollRect>(propScroll);
        propRect.contentWidth = 18f;
        GameObject grid = Build.Go("PropGridLayout", propScroll.transform);
        propRect.content = grid.transform;
        Build.Add<PropAudio>(grid);
        for (int i = 0; i < 32; i++)
        {
            GameObject prop = Build.Go("Prop" + i.ToString("00"), grid.transform);
            prop.transform.localPosition = new Vector3(2 * i, 0, 0);
            Build.Image("Icon", prop.transform);
            Build.Text("Text", Build.Go("Price", prop.transform).transform);
            Build.Text("Name", prop.transform);
            PropDialog pd = Build.Add<PropDialog>(prop);
            pd.ID = i;
            pd._ob = dialog;
            pd._name = dName;
            pd._log = dLog;
            pd._log2 = dLog2;
        }

        AvatarPanelManage apm = Build.Add<AvatarPanelManage>(panel);
        apm.mImgPrice = Build.Image("Price", panel.transform);
        apm.mImgPlay = Build.Image("Play", panel.transform);
        apm.mMaterial = Resources.Load<Material>("Materials/Grey");   // the grey of locked heroes (placeholder art)
        apm.mScaleCurve = AvatarScaleCurve();
        Build.Go("BackButton", panel.transform);
    }

    /// <summary>Units between heroes in the list.</summary>
    public const float AvatarSpacing = 5f;

    /// <summary>A hero's scale by its distance from the centre (|x| / 27): the values IScrollAvatarEffect starts with.</summary>
    static AnimationCurve AvatarScaleCurve()
    {
        float w = 27f;
        return Build.Curve(0f, 1f, AvatarSpacing / w, 0.6090331f, 2 * AvatarSpacing / w, 0.3017392f,
                           3 * AvatarSpacing / w, 0.1729606f, 1f, 0.1f);
    }
    #endregion

    #region Scene 4: shop
    public static void Shop()
    {
        Camera();
        Build.Go<AudioMain>("AudioMain");
        GameObject canvas = Build.Go("PurchaseCanvas");
        Animator loading = Build.Panel("LoadingPanel", canvas.transform).GetComponent<Animator>();
        Animator failed = Build.Panel("FailedPanel", canvas.transform).GetComponent<Animator>();
        Text failedText = Build.Text("Text", failed.transform, "Purchase failed");
        Animator purchased = Build.Panel("PurchasedPanel", canvas.transform).GetComponent<Animator>();

        GameObject panel = Build.Panel("PurchasePanel", canvas.transform);
        // a list going downwards whose scroll range runs from y -15.2 to 9.0: PurchaseAudio rings when it is
        // pulled past either end (-15.6 / 9.4); the host's scroll moves its content up by contentWidth at 1
        GameObject list = Build.Go("ShopScroll", panel.transform);
        list.transform.localPosition = new Vector3(0, -15.2f, 0);
        ScrollRect rect = Build.Add<ScrollRect>(list);
        rect.contentWidth = 24.2f;
        GameObject content = Build.Go("Content", list.transform);
        rect.content = content.transform;
        Build.Add<PurchaseAudio>(content);
        string[] products = { "Gold", "HeroRandom", "Hero", "Double", "HeroUnlockAll", "PropsUnlockAll", "Everything" };
        for (int i = 0; i < products.Length; i++)
            Build.Text("Buy" + i, content.transform, products[i]).transform.localPosition = new Vector3(0, -3 * i, 0);
        Build.Go("BackButton", panel.transform);

        PurchasePanelManage ppm = Build.Add<PurchasePanelManage>(panel);
        ppm._loadingPanel = loading;
        ppm._FailedPanel = failed;
        ppm._PurchasedPanel = purchased;
        ppm._txt_faild = failedText;
    }
    #endregion

    #region Scene 5: guide
    public static void Guide()
    {
        Camera();
        Build.Go<AudioMain>("AudioMain");
        GameObject canvas = Build.Go("GuideCanvas");
        GuidePanel(canvas.transform);
        Build.Add<MessageBoxManage>(Build.Go("BackButton", canvas.transform));   // Btn_LoadScene 1
    }
    #endregion

    #region Helpers
    /// <summary>The main camera (orthographic, tagged MainCamera).</summary>
    public static Camera Camera()
    {
        GameObject go = Build.Go("Main Camera");
        go.tag = "MainCamera";
        Camera cam = go.AddComponent<Camera>();
        go.transform.position = new Vector3(0, 0, -10);
        return cam;
    }

    /// <summary>Inspector-set sound data: a clip from Resources, a delay.</summary>
    public static SAudioData Sound(string clip, float delay = 0f, bool loop = false)
    {
        SAudioData d = new SAudioData();
        d.clip = Resources.Load<AudioClip>(clip);
        d.delayTime = delay;
        d.isLoop = loop;
        return d;
    }
    #endregion
}
