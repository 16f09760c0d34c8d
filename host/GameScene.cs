// Host: scene 2 (game) of Scenes, built by hand as the Unity scene held it: every object that the game
// scripts look up (GameObject.Find / FindChild / GetChild paths), their components, and the public
// fields wired as the inspector would. Art is the stand-in's blank placeholder.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Game()
    {
        // Order matters only for Awake order (creation order): the panels whose Awake reads
        // saved data come before GameMain, whose Awake wakes the plain managers.
        BuildCamera();
        BuildWalls();
        BuildGameCanvas();
        BuildHPMask();
        BuildMenus();
        BuildPropCanvas();

        // These are created before GameMain, so their Awake runs before it wakes the plain
        // managers.
        Build.Go<AudioMain>("AudioMain");
        Build.Go<GameAdsManage>("GameAdsManage");
        Build.Go<LeaderboardsManager>("LeaderboardsManager");
        Build.Go<_DeleteAllPrefa_>("Debugger");

        GameMain main = Build.Go<GameMain>("GameMain");
        main._playerCurve = Build.Curve(0f, 0f, 1f, 1f);
    }

    #region camera and board
    static void BuildCamera()
    {
        // CameraShakeManage plays "up/down/left/right/die" on the Animator of "Camera";
        // the camera itself (tag MainCamera) sits under it, as the shake animations move the parent.
        GameObject rig = Build.Panel("Camera");
        GameObject cam = Build.Go("Main Camera", rig);
        // Camera.main finds the camera by this tag. Host's swipe converts pixels to world units
        // through it.
        cam.tag = "MainCamera";
        Camera c = cam.AddComponent<Camera>();
        c.orthographicSize = 10f;                  // the board (IGrid drops props on cells -8..8) in view
        // At z -10 the camera stays in front of the board at z 0.
        cam.transform.localPosition = new Vector3(0f, 0f, -10f);
    }

    static void BuildWalls()
    {
        GameObject walls = Build.Go("Walls");
        // Each wall is 1 thick and centred at 12.5, so its inner face is at 12. len is 2 * 12.5 +
        // 1 = 26, spanning -13..13, so the four walls overlap at the corners and leave no gap.
        float at = 12.5f;                          // inner faces at +-12: frogs and chuzzles land at +-11 and crawl in
        float len = 2 * at + 1;
        Wall("WallTop", walls, new Vector2(0f, at), new Vector2(len, 1f));
        Wall("WallBottom", walls, new Vector2(0f, -at), new Vector2(len, 1f));
        Wall("WallLeft", walls, new Vector2(-at, 0f), new Vector2(1f, len));
        Wall("WallRight", walls, new Vector2(at, 0f), new Vector2(1f, len));
    }

    static void Wall(string name, GameObject parent, Vector2 pos, Vector2 size)
    {
        GameObject w = Build.Go(name, parent);
        w.tag = "WallCollider";
        w.transform.position = pos;
        w.AddComponent<BoxCollider2D>().size = size;
    }
    #endregion

    #region GameCanvas: score, HP, pause, guide lines, touch
    static void BuildGameCanvas()
    {
        GameObject canvas = Build.Panel("GameCanvas");

        // PlayerGuideLine: GameCanvas/Background/ScendCameraLayer/ArrowH|ArrowV
        GameObject bg = Build.Go("Background", canvas);
        GameObject layer = Build.Go("ScendCameraLayer", bg);
        Build.Go<SpriteRenderer>("ArrowH", layer);
        Build.Go<SpriteRenderer>("ArrowV", layer);

        // ScoreManage: GameCanvas/SceneUI/Score|Best|Money|HPgroup/HP; SceneUIManage (pause button)
        GameObject ui = Build.Go("SceneUI", canvas);
        ui.AddComponent<SceneUIManage>();
        Build.Text("Score", ui, "0");
        Build.Text("Best", ui, "BEST:0");
        Build.Text("Money", ui, "0");
        GameObject hpGroup = Build.Go("HPgroup", ui);
        GameObject hp = Build.Image("HP", hpGroup).gameObject;
        hp.AddComponent<Effect_Jump>();
        hp.AddComponent<Effect_ChangeColor>()._speed = 2f;
        Build.Image("PauseButton", ui);

        // InputManage takes the pointer events over the whole board; the swipe sound answers
        // a mouse release away from its press (MouseMovementAudio + SoundSimple).
        GameObject touch = Build.Go("TouchPanel", canvas);
        // In Unity a UI element needs a Graphic for pointer raycasts to hit it.
        touch.AddComponent<Image>();
        touch.AddComponent<InputManage>();
        touch.AddComponent<SoundSimple>()._audioData = Sound("Audio/Player/turn");
        touch.AddComponent<MouseMovementAudio>();
    }

    static void BuildHPMask()
    {
        // HPMaskPanelManage: GameObject.Find("HPMaskPanel") (a root), CanvasGroup flashed on damage
        GameObject mask = Build.Go("HPMaskPanel");
        mask.AddComponent<Image>().color = new Color(1f, 0f, 0f, 0.5f);
        CanvasGroup cg = mask.AddComponent<CanvasGroup>();
        // The mask stays invisible until damage flashes it. With raycasts off it never takes a tap
        // meant for the board.
        cg.alpha = 0f;
        cg.blocksRaycasts = false;
    }
    #endregion

    #region MenuGameCanvas, HelpCanvas, GiftCanvas: option, guide, credits, score board, boxes, gifts
    static void BuildMenus()
    {
        GameObject menu = Build.Go("MenuGameCanvas");
        GameObject help = Build.Go("HelpCanvas");
        GameObject gift = Build.Go("GiftCanvas");

        // the guide, the loading and failed panels of "restore purchases", then the credits and the
        // option panel (a PanelBehaviour) wired to them: the menu's own builders
        Animator guide = GuidePanel(help);
        Animator loading = Build.Panel("LoadingPanel", gift, "Loading...").GetComponent<Animator>();
        Animator failed = Build.Panel("FailedPanel", menu, "Restore failed").GetComponent<Animator>();
        GameObject credits = OptionPanel(menu, guide, loading, failed, "ExitButton", "BackButton");
        GameObject names = Build.Go("Names", credits);   // the scrolling names fade by height
        names.AddComponent<CanvasGroup>();
        names.AddComponent<Effect_UIPosToAlpha>()._curve = Build.Curve(0f, 1f, 1f, 0f);

        ScoreboardPanelManage sb = BuildScorePanel(menu);

        GameObject playAds = Build.Panel("PlayAdsPanel", menu);
        playAds.AddComponent<CanvasGroup>();
        playAds.AddComponent<MessageBoxManage>();

        // the start countdown box (GameMainLoop opens it and plays CountdownBoxPanelManage)
        Build.Panel("CountdownBox", menu, "3").AddComponent<CountdownBoxPanelManage>();

        // the double-gold box: its open clip calls Event_OpenX2 (x2 icon, gold counted twice)
        GameObject dbl = Build.Panel("DoubleGoldsBox", menu, "Double gold!");
        dbl.AddComponent<CanvasGroup>();
        dbl.AddComponent<DoubleGoldsBoxManage>();
        dbl.AddComponent<MessageBoxManage>();
        // Called once, as soon as IsOpen turns true.
        Build.Clip(dbl, "IsOpen", 0f, "Event_OpenX2");

        GameObject adsFailed = Build.Panel("AdsFailedBox", menu, "No ad available");
        adsFailed.AddComponent<CanvasGroup>().blocksRaycasts = false;
        adsFailed.AddComponent<MessageBoxManage>();

        GameObject exit = Build.Panel("ExitBox", menu, "Exit?");
        exit.AddComponent<CanvasGroup>();
        exit.AddComponent<MessageBoxManage>();

        Build.Panel("X2Icon", menu).AddComponent<Image>();

        // GiftCanvas: the gift box, what it gives, the unlocked-prop panel and icon
        GameObject giftPanel = Build.Panel("GiftPanel", gift);
        GiftPanelManage gp = giftPanel.AddComponent<GiftPanelManage>();
        Build.Image("Gift", giftPanel);
        // The three events are held by IsOpen. If it turns false within the first second, the
        // second sound is dropped.
        Build.Clip(giftPanel, "IsOpen", 0f, "Event_PlayAudio", 0);       // the gift comes in,
        Build.Clip(giftPanel, "IsOpen", 1f, "Event_PlayAudio", 1);       // waits to be opened,
        Build.Clip(giftPanel, "!IsOpen", 0f, "Event_PlayAudio", 2);      // goes

        GameObject freeGold = Build.Panel("FreeGoldPanel", gift);
        freeGold.AddComponent<FreeGoldPanelManage>().text = Build.Text("Text", freeGold, "+0");
        GameObject freeHero = Build.Panel("FreeHeroPanel", gift);
        freeHero.AddComponent<FreeHeroPanelManage>().img = Build.Image("Hero", freeHero);
        // Called once, half a second after the panel opens, and only if it is still open by then.
        Build.Clip(freeHero, "IsOpen", 0.5f, "Event_AvatarFlash");
        gp._aniFreeGoldPanel = freeGold.GetComponent<Animator>();
        gp._aniFreeHeroPanel = freeHero.GetComponent<Animator>();
        // The score panel and the gift panel drive the same free-gold Animator.
        sb._aniFreeGoldPanel = gp._aniFreeGoldPanel;

        Build.Panel("UnlockPropPanel", gift, "UNLOCKED");

        // UnlockPropIcon children by index: 0,1 icon images (Animator "Stop"), 2 price, 3 coin, 4 name
        GameObject icon = Build.Panel("UnlockPropIcon", gift);
        Build.Image("Icon", icon).gameObject.AddComponent<Animator>();
        Build.Image("IconGlow", icon).gameObject.AddComponent<Animator>();
        Build.Text("Price", icon, "0");
        Build.Image("Coin", icon);
        // An inactive child keeps its place, so Name stays at index 4.
        Build.Text("Name", icon).gameObject.SetActive(false);
    }

    static ScoreboardPanelManage BuildScorePanel(GameObject menu)
    {
        // ScorePanel children by index: 1/2/1 (prop progress) and 2 (the ad button) are hidden
        // once every prop is unlocked or the ad is watched.
        GameObject panel = Build.Panel("ScorePanel", menu);
        panel.AddComponent<CanvasGroup>().blocksRaycasts = false;
        ScoreboardPanelManage sb = panel.AddComponent<ScoreboardPanelManage>();

        Build.Text("Title", panel, "GAME OVER");                     // 0
        GameObject board = Build.Go("Board", panel);                 // 1
        GameObject scoreGroup = Build.Go("ScoreGroup", board);       // 1/0
        sb._txtScore = Build.Text("Score", scoreGroup, "0");
        GameObject bestGroup = Build.Go("BestGroup", board);         // 1/1
        sb._txtBest = Build.Text("Best", bestGroup, "0");
        GameObject goldGroup = Build.Go("GoldGroup", board);         // 1/2
        sb._txtGold = Build.Text("Gold", goldGroup, "0");            // 1/2/0
        GameObject progress = Build.Go("PropProgress", goldGroup);   // 1/2/1
        sb._imgProp = Build.Image("PropBar", progress);
        // An empty bar to start with. Show prints "fill=" for any amount below 1.
        sb._imgProp.fillAmount = 0f;
        sb._txtPropGold = Build.Text("PropGold", progress, "0");

        GameObject ads = Build.Image("AdsButton", panel).gameObject; // 2
        sb._txtAdsGold = Build.Text("AdsGold", ads, "+0");
        Build.Image("PlayButton", panel);                            // 3
        AvatarButtonFlash flash = Build.Image("AvatarButton", panel).gameObject.AddComponent<AvatarButtonFlash>(); // 4: share -> avatar scene
        flash._curve = FlashCurve();
        flash._speed = 2f;
        Build.Image("LeaderboardButton", panel);                     // 5

        // the start buttons' jingle (ScoreboardPanelManage.GetSoundStartButtonComponent)
        Jingle(panel);
        return sb;
    }
    #endregion

    #region PropCanvas: the injury-free lock countdown
    static void BuildPropCanvas()
    {
        GameObject props = Build.Go("PropCanvas");
        GameObject lockPanel = Build.Panel("LockPanel", props);
        CountdownPanel cp = lockPanel.AddComponent<CountdownPanel>();
        cp._ani = lockPanel.GetComponent<Animator>();
        cp._txt = Build.Text("Count", lockPanel, "20");
        cp._img = Build.Image("Fill", lockPanel);

        // the lock panel's open clip calls Event_Countdown as it opens, then once a second while it is open
        Build.Clip(lockPanel, "IsOpen", 0f, "Event_Countdown", null, 1f);
    }
    #endregion
}
