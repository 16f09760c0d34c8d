// Host: scene 2 (game), built by hand as the Unity scene held it: every object that the game
// scripts look up (GameObject.Find / FindChild / GetChild paths), their components, and the public
// fields wired as the inspector would. Art is the stand-in's blank placeholder.
using UnityEngine;
using UnityEngine.UI;
using CALNELIA.Audio;

public static class GameScene
{
    /// <summary>Half the board: IGrid drops props on cells -8..8; the walls stand one cell further.</summary>
    public const int Board = 8;

    public static void Build()
    {
        // Order matters only for Awake order (creation order): the panels whose Awake reads
        // saved data come before GameMain, whose Awake wakes the plain managers.
        BuildCamera();
        BuildWalls();
        BuildGameCanvas();
        BuildHPMask();
        BuildMenus();
        BuildPropCanvas();

        global::Build.Go<AudioMain>("AudioMain");
        global::Build.Go<GameAdsManage>("GameAdsManage");
        global::Build.Go<LeaderboardsManager>("LeaderboardsManager");
        global::Build.Go<_DeleteAllPrefa_>("Debugger");

        GameMain main = global::Build.Go<GameMain>("GameMain");
        main._playerCurve = global::Build.Curve(0f, 0f, 1f, 1f);
    }

    #region camera and board
    static void BuildCamera()
    {
        // CameraShakeManage plays "up/down/left/right/die" on the Animator of "Camera";
        // the camera itself (tag MainCamera) sits under it, as the shake animations move the parent.
        GameObject rig = global::Build.Panel("Camera");
        GameObject cam = global::Build.Go("Main Camera", rig.transform);
        cam.tag = "MainCamera";
        Camera c = cam.AddComponent<Camera>();
        c.orthographicSize = Board + 2;            // the whole board and its walls in view
        cam.transform.localPosition = new Vector3(0f, 0f, -10f);
    }

    static void BuildWalls()
    {
        GameObject walls = global::Build.Go("Walls");
        float at = 12.5f;                          // inner faces at +-12: frogs and chuzzles land at +-11 and crawl in
        float len = 2 * at + 1;
        Wall("WallTop", walls.transform, new Vector2(0f, at), new Vector2(len, 1f));
        Wall("WallBottom", walls.transform, new Vector2(0f, -at), new Vector2(len, 1f));
        Wall("WallLeft", walls.transform, new Vector2(-at, 0f), new Vector2(1f, len));
        Wall("WallRight", walls.transform, new Vector2(at, 0f), new Vector2(1f, len));
    }

    static void Wall(string name, Transform parent, Vector2 pos, Vector2 size)
    {
        GameObject w = global::Build.Go(name, parent);
        w.tag = "WallCollider";
        w.transform.position = pos;
        w.AddComponent<BoxCollider2D>().size = size;
    }
    #endregion

    #region GameCanvas: score, HP, pause, guide lines, touch
    static void BuildGameCanvas()
    {
        GameObject canvas = global::Build.Panel("GameCanvas");

        // PlayerGuideLine: GameCanvas/Background/ScendCameraLayer/ArrowH|ArrowV
        GameObject bg = global::Build.Go("Background", canvas.transform);
        GameObject layer = global::Build.Go("ScendCameraLayer", bg.transform);
        global::Build.Go<SpriteRenderer>("ArrowH", layer.transform);
        global::Build.Go<SpriteRenderer>("ArrowV", layer.transform);

        // ScoreManage: GameCanvas/SceneUI/Score|Best|Money|HPgroup/HP; SceneUIManage (pause button)
        GameObject ui = global::Build.Go("SceneUI", canvas.transform);
        ui.AddComponent<SceneUIManage>();
        global::Build.Text("Score", ui.transform, "0");
        global::Build.Text("Best", ui.transform, "BEST:0");
        global::Build.Text("Money", ui.transform, "0");
        GameObject hpGroup = global::Build.Go("HPgroup", ui.transform);
        Image hp = global::Build.Image("HP", hpGroup.transform);
        hp.fillAmount = 1f;
        hp.color = Color.white;
        hp.gameObject.AddComponent<Effect_Jump>();
        hp.gameObject.AddComponent<Effect_ChangeColor>()._speed = 2f;
        global::Build.Image("PauseButton", ui.transform);

        // InputManage takes the pointer events over the whole board; the swipe sound answers
        // a mouse release away from its press (MouseMovementAudio + SoundSimple).
        GameObject touch = global::Build.Go("TouchPanel", canvas.transform);
        touch.AddComponent<Image>();
        touch.AddComponent<InputManage>();
        SoundSimple swipe = touch.AddComponent<SoundSimple>();
        swipe._audioData = Scenes.Sound("Audio/Player/turn");
        swipe._isOnAwake = false;
        touch.AddComponent<MouseMovementAudio>();
    }

    static void BuildHPMask()
    {
        // HPMaskPanelManage: GameObject.Find("HPMaskPanel") (a root), CanvasGroup flashed on damage
        GameObject mask = global::Build.Go("HPMaskPanel");
        mask.AddComponent<Image>().color = new Color(1f, 0f, 0f, 0.5f);
        CanvasGroup cg = mask.AddComponent<CanvasGroup>();
        cg.alpha = 0f;
        cg.blocksRaycasts = false;
    }
    #endregion

    #region MenuGameCanvas, HelpCanvas, GiftCanvas: option, guide, credits, score board, boxes, gifts
    static void BuildMenus()
    {
        GameObject menu = global::Build.Go("MenuGameCanvas");
        GameObject help = global::Build.Go("HelpCanvas");
        GameObject gift = global::Build.Go("GiftCanvas");

        // the guide and the credits (the menu's own builders), the loading and failed panels of
        // "restore purchases", then the option panel (a PanelBehaviour) wired to them
        Animator guide = Scenes.GuidePanel(help.transform).GetComponent<Animator>();
        Animator loading = global::Build.Panel("LoadingPanel", gift.transform).GetComponent<Animator>();
        global::Build.Text("Text", loading.transform, "Loading...");
        Animator failed = global::Build.Panel("FailedPanel", menu.transform).GetComponent<Animator>();
        global::Build.Text("Text", failed.transform, "Restore failed");
        Animator credits = Scenes.CreditsPanel(menu.transform);
        GameObject option = Scenes.OptionPanel(menu.transform, guide, credits, loading, failed);
        credits.GetComponent<CreditsPanelManage>()._ani_optionPanel = option.GetComponent<Animator>();
        GameObject names = global::Build.Go("Names", credits.transform);   // the scrolling names fade by height
        names.AddComponent<CanvasGroup>();
        names.AddComponent<Effect_UIPosToAlpha>()._curve = global::Build.Curve(0f, 1f, 1f, 0f);

        ScoreboardPanelManage sb = BuildScorePanel(menu.transform);

        GameObject playAds = global::Build.Panel("PlayAdsPanel", menu.transform);
        playAds.AddComponent<CanvasGroup>();
        playAds.AddComponent<MessageBoxManage>();

        // the start countdown box (GameMainLoop opens it and plays CountdownBoxPanelManage)
        GameObject countdown = global::Build.Panel("CountdownBox", menu.transform);
        countdown.AddComponent<CountdownBoxPanelManage>();
        global::Build.Text("Text", countdown.transform, "3");

        // the double-gold box: its open clip calls Event_OpenX2 (x2 icon, gold counted twice)
        GameObject dbl = global::Build.Panel("DoubleGoldsBox", menu.transform);
        dbl.AddComponent<CanvasGroup>();
        DoubleGoldsBoxManage x2 = dbl.AddComponent<DoubleGoldsBoxManage>();
        dbl.AddComponent<MessageBoxManage>();
        global::Build.Text("Text", dbl.transform, "Double gold!");
        AnimationEvents x2Clip = dbl.AddComponent<AnimationEvents>();
        x2Clip.watch = dbl.GetComponent<Animator>();
        x2Clip.onOpen = delegate { x2.Event_OpenX2(); };

        GameObject adsFailed = global::Build.Panel("AdsFailedBox", menu.transform);
        adsFailed.AddComponent<CanvasGroup>().blocksRaycasts = false;
        adsFailed.AddComponent<MessageBoxManage>();
        global::Build.Text("Text", adsFailed.transform, "No ad available");

        GameObject exit = global::Build.Panel("ExitBox", menu.transform);
        exit.AddComponent<CanvasGroup>();
        exit.AddComponent<MessageBoxManage>();
        global::Build.Text("Text", exit.transform, "Exit?");

        global::Build.Panel("X2Icon", menu.transform).AddComponent<Image>();

        // GiftCanvas: the gift box, what it gives, the unlocked-prop panel and icon
        GameObject giftPanel = global::Build.Panel("GiftPanel", gift.transform);
        GiftPanelManage gp = giftPanel.AddComponent<GiftPanelManage>();
        global::Build.Image("Gift", giftPanel.transform);

        GameObject freeGold = global::Build.Panel("FreeGoldPanel", gift.transform);
        freeGold.AddComponent<FreeGoldPanelManage>().text = global::Build.Text("Text", freeGold.transform, "+0");
        GameObject freeHero = global::Build.Panel("FreeHeroPanel", gift.transform);
        freeHero.AddComponent<FreeHeroPanelManage>().img = global::Build.Image("Hero", freeHero.transform);
        gp._aniFreeGoldPanel = freeGold.GetComponent<Animator>();
        gp._aniFreeHeroPanel = freeHero.GetComponent<Animator>();
        sb._aniFreeGoldPanel = gp._aniFreeGoldPanel;

        GameObject unlockPanel = global::Build.Panel("UnlockPropPanel", gift.transform);
        global::Build.Text("Text", unlockPanel.transform, "UNLOCKED");

        // UnlockPropIcon children by index: 0,1 icon images (Animator "Stop"), 2 price, 3 coin, 4 name
        GameObject icon = global::Build.Panel("UnlockPropIcon", gift.transform);
        global::Build.Image("Icon", icon.transform).gameObject.AddComponent<Animator>();
        global::Build.Image("IconGlow", icon.transform).gameObject.AddComponent<Animator>();
        global::Build.Text("Price", icon.transform, "0");
        global::Build.Image("Coin", icon.transform);
        global::Build.Inactive(global::Build.Text("Name", icon.transform, "").gameObject);
    }

    static ScoreboardPanelManage BuildScorePanel(Transform menu)
    {
        // ScorePanel children by index: 1/2/1 (prop progress) and 2 (the ad button) are hidden
        // once every prop is unlocked or the ad is watched.
        GameObject panel = global::Build.Panel("ScorePanel", menu);
        panel.AddComponent<CanvasGroup>().blocksRaycasts = false;
        ScoreboardPanelManage sb = panel.AddComponent<ScoreboardPanelManage>();

        global::Build.Text("Title", panel.transform, "GAME OVER");                     // 0
        GameObject board = global::Build.Go("Board", panel.transform);                 // 1
        GameObject scoreGroup = global::Build.Go("ScoreGroup", board.transform);       // 1/0
        sb._txtScore = global::Build.Text("Score", scoreGroup.transform, "0");
        GameObject bestGroup = global::Build.Go("BestGroup", board.transform);         // 1/1
        sb._txtBest = global::Build.Text("Best", bestGroup.transform, "0");
        GameObject goldGroup = global::Build.Go("GoldGroup", board.transform);         // 1/2
        sb._txtGold = global::Build.Text("Gold", goldGroup.transform, "0");            // 1/2/0
        GameObject progress = global::Build.Go("PropProgress", goldGroup.transform);   // 1/2/1
        sb._imgProp = global::Build.Image("PropBar", progress.transform);
        sb._imgProp.fillAmount = 0f;
        sb._txtPropGold = global::Build.Text("PropGold", progress.transform, "0");

        GameObject ads = global::Build.Image("AdsButton", panel.transform).gameObject; // 2
        sb._txtAdsGold = global::Build.Text("AdsGold", ads.transform, "+0");
        global::Build.Image("PlayButton", panel.transform);                            // 3
        GameObject share = global::Build.Image("AvatarButton", panel.transform).gameObject; // 4: share -> avatar scene
        AvatarButtonFlash flash = share.AddComponent<AvatarButtonFlash>();
        flash._curve = global::Build.Curve(0f, 1f, 0.5f, 1.3f, 1f, 1f);
        flash._speed = 2f;
        global::Build.Image("LeaderboardButton", panel.transform);                     // 5

        // the start buttons' jingle (ScoreboardPanelManage.GetSoundStartButtonComplate)
        SoundStartButton ssb = panel.AddComponent<SoundStartButton>();
        ssb._audioData = new SAudioData[4];
        for (int i = 0; i < 4; i++)
            ssb._audioData[i] = Scenes.Sound("Audio/Menu/buttonStart" + (i + 1), 0.15f * i);
        return sb;
    }
    #endregion

    #region PropCanvas: the injury-free lock countdown
    static void BuildPropCanvas()
    {
        GameObject props = global::Build.Go("PropCanvas");
        GameObject lockPanel = global::Build.Panel("LockPanel", props.transform);
        CountdownPanel cp = lockPanel.AddComponent<CountdownPanel>();
        cp._ani = lockPanel.GetComponent<Animator>();
        cp._txt = global::Build.Text("Count", lockPanel.transform, "20");
        cp._img = global::Build.Image("Fill", lockPanel.transform);
        cp._img.fillAmount = 1f;
        cp._count = 20;

        // the lock panel's open clip calls Event_Countdown once a second while it is open
        AnimationEvents ev = lockPanel.AddComponent<AnimationEvents>();
        ev.watch = cp._ani;
        ev.every = 1f;
        ev.tick = delegate { cp.Event_Countdown(); };
    }
    #endregion
}

/// <summary>
/// Host: what an Animator clip's animation events do, where the game depends on them firing by
/// themselves (the stand-in Animator plays no clips). While the watched bool is true, tick runs
/// every `every` seconds of game time (the first after one interval); onOpen runs when it turns true.
/// </summary>
public class AnimationEvents : MonoBehaviour
{
    public Animator watch;
    public string flag = "IsOpen";
    public float every = 1f;
    public System.Action tick;
    public System.Action onOpen;

    float _t;
    bool _was;

    void Update()
    {
        bool open = watch != null && watch.GetBool(flag);
        if (open && !_was)
        {
            _t = 0f;
            if (onOpen != null) onOpen();
        }
        _was = open;
        if (!open || tick == null)
            return;
        _t += Time.deltaTime;
        while (_t >= every && watch.GetBool(flag))
        {
            _t -= every;
            tick();
        }
    }
}
