// What a player does in the game scene, each played through the host's scenes and typed commands as a
// player would; the rules they rest on are in RuleTests.cs.
using System.Collections.Generic;
using CALNELIA.Common;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    #region playing
    /// <summary>
    /// Player and Head are read anew on every use, so they follow whatever the current run has
    /// built. Once mSnakeList is empty after death, Head throws, which is why the death test keeps
    /// its own reference first.
    /// </summary>
    static PlayerManage Player { get { return ManageTemplate<PlayerManage>.Instance; } }
    static Transform Head { get { return Player.mSnakeList[0]; } }
    static IPrefsManage Prefs { get { return TestWorld.Prefs; } }
    /// <summary>
    /// HP is read from the bar's fill amount, so 1 is full health, and the tests check what the
    /// player sees rather than an internal value.
    /// </summary>
    static float HP { get { return Find("GameCanvas/SceneUI/HPgroup/HP").GetComponent<Image>().fillAmount; } }
    static Animator Board { get { return Panel("MenuGameCanvas/ScorePanel"); } }

    /// <summary>One typed command; a wrong command or path fails the test.</summary>
    static string Run(string command)
    {
        string output = Host.Run(command);
        // The failure message carries the command and the host's whole output, so a mistyped path
        // shows what the host answered.
        Assert.False(output.Contains("error: "), command + " -> " + output);
        return output;
    }

    static GameObject Find(string path) { return Host.Find(path); }
    static Animator Panel(string path) { return Find(path).GetComponent<Animator>(); }
    static string Text(string path) { return Find(path).GetComponent<Text>().text; }

    /// <summary>What was heard since the mark (a count of StandIn.Sounds).</summary>
    static List<string> Heard(int mark) { return StandIn.Sounds.GetRange(mark, StandIn.Sounds.Count - mark); }

    /// <summary>The looping clip AudioMain plays.</summary>
    static string Music()
    {
        // Only a source that is playing, looping and holding a clip counts, so one-shot effects on
        // the same object are ignored and null means no music loop is running.
        foreach (AudioSource a in Find("AudioMain").GetComponents<AudioSource>())
            if (a.isPlaying && a.loop && a.clip != null) return a.clip.name;
        return null;
    }

    /// <summary>Frames until done, at most that long.</summary>
    static void Until(System.Func<bool> done, float seconds, string what)
    {
        // The loop steps at most seconds*60 frames (0.5 s gives 30) and stops early once done
        // holds. done is then asserted once more, so a condition met on the very last frame still
        // passes.
        for (int i = 0; i < seconds * 60 && !done(); i++) StandIn.Frame();
        Assert.True(done(), what);
    }

    /// <summary>Boot, the menu, saved prefs as a long-time player's device holds them, Play, the countdown over.</summary>
    static void Play(params string[] prefs)
    {
        Host.Boot();
        // The 3 s wait lets the menu come up, and prefs are written after that and before Play.
        // The 3.4 s wait covers the countdown, which the start test finds still open at 2.9 s and
        // closed by 3.4 s.
        Run("wait 3");
        foreach (string p in prefs) Run("prefs " + p);
        Run("tap MenuCanvas/LoginPanel Btn_PlayGame");
        Run("wait 3.4");
    }

    /// <summary>A prop dropped two cells ahead of the head (as the generator drops one); the snake eats it.</summary>
    static void Eat(int id)
    {
        Drop(id);
        // The head lands on a cell every 1/6 s, so the two cells to the prop take 1/3 s, and 0.5 s
        // leaves a margin.
        Run("wait 0.5");
    }

    static void Drop(int id)
    {
        // The head may be between cells, so the spot two steps ahead is rounded to whole cells
        // with z 0. Heading right from (3.4, 0) gives (5.4, 0) and then (5, 0).
        Vector3 ahead = Head.position + Step(Player.PlayerDir) * 2f;
        Object.Instantiate(PropGlobal.props[id], new Vector3((float)System.Math.Round(ahead.x), (float)System.Math.Round(ahead.y), 0), Quaternion.identity);
    }

    static Vector3 Step(Dir d)
    {
        // Any value other than Up, Down or Left maps to right.
        return d == Dir.Up ? Vector3.up : d == Dir.Down ? Vector3.down : d == Dir.Left ? Vector3.left : Vector3.right;
    }

    /// <summary>A swipe, then play on until the snake has turned at the next cell.</summary>
    static void Turn(string dir)
    {
        Run("swipe " + dir);
        Dir want = (Dir)System.Enum.Parse(typeof(Dir), dir, true);
        // The loop runs at most 20 frames, a third of a second or two cells, and does not assert.
        // A refused turn such as a reversal therefore just runs out the 20 frames.
        for (int i = 0; i < 20 && Player.PlayerDir != want; i++) StandIn.Frame();
    }

    /// <summary>
    /// Three left turns close a square on the snake's own track: with five parts or more the head meets the
    /// part that arrives at the same cell. One cell straight on leaves the square, so the next Hit meets again.
    /// </summary>
    static void Hit()
    {
        // Each pass picks the left turn of the current heading (right to up, up to left, left to
        // down, down to right). After three turns the head is heading back across its own earlier
        // track, and the 1/6 s that follows is one more cell.
        for (int i = 0; i < 3; i++)
        {
            Dir d = Player.PlayerDir;
            Turn(d == Dir.Right ? "up" : d == Dir.Up ? "left" : d == Dir.Left ? "down" : "right");
        }
        StandIn.Run(1f / 6f);
    }

    /// <summary>Death the short way (PlayerState's own "HP to zero"), then the snake falls and the board opens.</summary>
    static void DieFast()
    {
        ManageTemplate<PlayerState>.Instance.mHpToZero();
        // Death takes a while because the snake falls before the board opens, hence the 10 s
        // limit.
        Until(() => Board.GetBool("IsOpen"), 10f, "score board open");
    }
    #endregion

    [Fact]
    public void Start_CountdownBox_ThenOneCellAtATime_GameMusic_PauseLiveAfterOneSecond()
    {
        Host.Boot();
        Run("wait 3");
        // The mark is taken after the menu's wait, so Heard counts only sounds from the tap on.
        int mark = StandIn.Sounds.Count;
        Run("tap MenuCanvas/LoginPanel Btn_PlayGame");
        Animator box = Panel("MenuGameCanvas/CountdownBox");
        Assert.True(box.GetBool("IsOpen"));
        Vector3 start = Head.position;
        Run("wait 2.9");
        Assert.True(box.GetBool("IsOpen"));
        // The head must not move while the countdown box is open.
        Assert.Equal(start, Head.position);

        Run("wait 0.5");
        Assert.False(box.GetBool("IsOpen"));
        Assert.Equal(new[] { "CountdownBox: countdown_cd", "CountdownBox: countdown_cd", "CountdownBox: countdown_cd",
            "CountdownBox: countdown_go" }, Heard(mark).FindAll(s => s.StartsWith("CountdownBox")));
        Assert.Equal("sound_bg_game_pass1", Music());

        // A pause tap in the first second of play is ignored, so the option panel stays shut.
        Run("tap GameCanvas/SceneUI Btn_Pause");               // dead for the first second
        Assert.False(Panel("MenuGameCanvas/OptionPanel").GetBool("IsOpen"));

        // Over 60 frames (one second) the head must stay on row 0. Each new whole x it lands on
        // (within 1e-3) is recorded, and six cells, each one more than the last, mean one cell to
        // the right per 1/6 s.
        List<float> cells = new List<float>();                   // the head lands on a cell every 1/6 s
        for (int i = 0; i < 60; i++)
        {
            StandIn.Frame();
            Assert.Equal(0f, Head.position.y);
            float x = Head.position.x;
            float cell = (float)System.Math.Round(x);
            if (System.Math.Abs(x - cell) < 1e-3 && (cells.Count == 0 || cells[cells.Count - 1] != cell)) cells.Add(cell);
        }
        Assert.Equal(6, cells.Count);
        for (int i = 1; i < cells.Count; i++) Assert.Equal(cells[i - 1] + 1, cells[i]);

        Run("tap GameCanvas/SceneUI Btn_Pause");
        Assert.True(Panel("MenuGameCanvas/OptionPanel").GetBool("IsOpen"));
    }

    [Fact]
    public void Control_SwipeTurnsAtTheNextCell_NoReversal_TouchFreezesWithRing_GuideLinesFollow()
    {
        Play();
        // The snake starts heading right, so a left swipe would reverse it and must be ignored.
        Run("swipe left");                                       // heading right: a reversal
        Run("wait 0.3");
        Assert.Equal(Dir.Right, Player.PlayerDir);
        Assert.Equal(0f, Head.position.y);

        float x = Head.position.x;
        int mark = StandIn.Sounds.Count;
        // Both turns are queued in one touch and taken at successive cells.
        Run("swipe up left");                                    // two turns queued in one touch
        Assert.Contains("TouchPanel: turn", Heard(mark));
        Run("wait 0.5");
        Assert.Equal(Dir.Left, Player.PlayerDir);                // up at the next cell, left at the one after
        Assert.Equal(Dir.Left, ManageTemplate<mGetQuaternion>.Instance.mAngleToDir(Head.rotation));
        Assert.Equal(1f, Head.position.y);
        // After 0.5 s (three cells) the head is one row up and has moved left of the cell it was
        // on at the swipe. Floor(x + 1e-3) treats an x a hair under a whole number as that cell.
        Assert.True(Head.position.x < (float)System.Math.Floor(x + 1e-3), "head " + Head.position);

        Transform ring = Find("Snake/Head/Skin/Ring").transform;
        // Holding a finger still on the board sets timeScale to 0, shows the ring and stops the
        // head. Releasing it restores 1 and the snake moves on.
        Run("down GameCanvas/TouchPanel");                       // a finger on the board, not moving
        Vector3 at = Head.position;
        Run("wait 0.5");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(ring.gameObject.activeSelf);
        Assert.Equal(at, Head.position);
        Run("up GameCanvas/TouchPanel");
        Run("wait 0.3");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(ring.gameObject.activeSelf);
        Assert.NotEqual(at, Head.position);

        // The horizontal guide arrow shares the head's x, and the vertical one shares its y.
        Assert.Equal(Head.position.x, Find("GameCanvas/Background/ScendCameraLayer/ArrowH").transform.position.x);
        Assert.Equal(Head.position.y, Find("GameCanvas/Background/ScendCameraLayer/ArrowV").transform.position.y);
    }

    [Fact]
    public void Pause_OpensOptions_SnakeStill_BackResumes()
    {
        Play();
        // The first second of play ignores pause taps, so the test waits past it.
        Run("wait 1");
        Run("tap GameCanvas/SceneUI Btn_Pause");
        Animator options = Panel("MenuGameCanvas/OptionPanel");
        Assert.True(options.GetBool("IsOpen"));
        Vector3 at = Head.position;
        Run("wait 1");
        Assert.Equal(at, Head.position);

        Run("tap MenuGameCanvas/OptionPanel Btn_Back");
        Assert.False(options.GetBool("IsOpen"));
        Run("wait 0.3");
        Assert.NotEqual(at, Head.position);
    }

    [Fact]
    public void SelfCollision_HPFalls_MaskFlashes_CameraShakes()
    {
        Play();
        // Play leaves four parts (as the replay check shows), and Hit needs at least five, so one
        // prop is eaten first.
        Eat(0);
        Assert.Equal(5, Player.mSnakeList.Count);
        Animator camera = Panel("Camera");
        // Fired is counted first so that only triggers fired by this hit are searched.
        int fired = camera.Fired.Count;
        CanvasGroup mask = Find("HPMaskPanel").GetComponent<CanvasGroup>();
        Assert.Equal(0f, mask.alpha);

        Hit();
        // One bite costs 0.02 HP, checked to 4 decimals. The part count stays at 5, so a bite does
        // not cut the tail.
        Assert.Equal(0.98f, HP, 4);                              // one bite: one report, -0.02
        Assert.Equal(5, Player.mSnakeList.Count);
        Assert.Contains(camera.Fired.GetRange(fired, camera.Fired.Count - fired), t => t == "up" || t == "down" || t == "left" || t == "right");
        // The red mask flashes above half opacity and is clear again within a second.
        Assert.True(mask.alpha > 0.5f, "mask " + mask.alpha);
        Run("wait 1");
        Assert.Equal(0f, mask.alpha);
    }

    [Fact]
    public void InjuryFreeLock_NoDamage_Ticks_GoldPerLock_MusicBackAfter()
    {
        Play();
        Eat(0);
        int mark = StandIn.Sounds.Count;
        // Drop rather than Eat lets the test wait for the lock panel and note the moment it
        // opened, from which the 20 s run is timed.
        Drop(1);
        Animator lockPanel = Panel("PropCanvas/LockPanel");
        Until(() => lockPanel.GetBool("IsOpen"), 0.5f, "locked");
        float locked = Time.time;
        Assert.Contains("LockPanel: lock_Lock", Heard(mark));
        Assert.Equal("sound_bg_game_pass2", Music());

        Hit();                                                   // no damage while locked
        Assert.Equal(1f, HP);
        int gold = Prefs.mGold;
        // A second lock prop eaten while the lock runs adds 1,000 gold, shown with thousand
        // separators. It does not restart the lock, which still ends 20 s after it opened.
        Eat(1);                                                  // a lock prop while it runs: 1,000 gold
        Assert.Equal(gold + 1000, Prefs.mGold);
        Assert.Equal(IMathf.ThousandSeparator(gold + 1000), Text("GameCanvas/SceneUI/Money"));
        Assert.True(int.Parse(Text("PropCanvas/LockPanel/Count")) < 20);

        Until(() => !lockPanel.GetBool("IsOpen"), 20f, "lock over");
        Assert.InRange(Time.time - locked, 19.99f, 20.01f);       // its clip ticks as it opens, then each second
        Assert.Equal("0", Text("PropCanvas/LockPanel/Count"));
        List<string> heard = Heard(mark);
        // One tick is played as the panel opens and one for each second after, 20 in all.
        Assert.Equal(20, heard.FindAll(s => s == "LockPanel: lock_tick").Count);
        Assert.Contains("LockPanel: lock_Unlock", heard);
        Assert.Equal("sound_bg_game_pass1", Music());
        Hit();
        Assert.True(HP < 1f, "hurt again");
    }

    [Fact]
    public void Death_SnakeFallsAndGoes_BoardWithScoreBestGold_BestKeptForTheNextGame()
    {
        Play();
        Animator camera = Panel("Camera");
        // Each bite costs 0.02, so about 50 Hits empty the bar, within the 60-round cap. Eat
        // restores five parts if the snake is ever shorter.
        for (int i = 0; i < 60 && HP > 0f; i++)               // hit itself until HP is gone
        {
            if (Player.mSnakeList.Count < 5) Eat(0);
            Hit();
        }
        Assert.True(HP <= 0f);
        // One frame lets the death register: the camera's die trigger and the death sound.
        StandIn.Frame();
        Assert.Contains("die", camera.Fired);
        Assert.Contains("AudioGameManager: death", StandIn.Sounds);
        Assert.False(Board.GetBool("IsOpen"));
        // mPause holds while the snake falls, so no pause can be opened then.
        Assert.True(ControllerSingleton<SceneUIManage>.Instance.mPause);   // no pause while the snake falls
        Transform head = Head;

        Until(() => Board.GetBool("IsOpen"), 10f, "score board open");
        Assert.Empty(Player.mSnakeList);
        // The kept head compares equal to null once destroyed.
        Assert.True(head == null, "head removed");
        int score = ManageTemplate<ScoreManage>.Instance.mGetScore;
        Assert.True(score > 0);
        // This is the first game, so its score becomes the best and the board shows it twice.
        Assert.Equal(score, Prefs.mBest);
        Assert.Equal(score.ToString(), Text("MenuGameCanvas/ScorePanel/Board/ScoreGroup/Score"));
        Assert.Equal(score.ToString(), Text("MenuGameCanvas/ScorePanel/Board/BestGroup/Best"));
        Assert.Equal(Prefs.mGold.ToString(), Text("MenuGameCanvas/ScorePanel/Board/GoldGroup/Gold"));

        Run("tap MenuGameCanvas/ScorePanel Btn_Play 2");          // play again
        Run("wait 0.5");
        Assert.True(Panel("MenuGameCanvas/CountdownBox").GetBool("IsOpen"));
        // The new game starts over with four parts and a score of 0, while the top bar keeps the
        // previous best with separators.
        Assert.Equal(4, Player.mSnakeList.Count);
        Assert.Equal("0", Text("GameCanvas/SceneUI/Score"));
        Assert.Equal("BEST:" + IMathf.ThousandSeparator(score), Text("GameCanvas/SceneUI/Best"));
    }

    [Fact]
    public void ScoreBoard_GoldUnlocksNextProp_LeavingMidCountKeepsSums_AllPropsPlute_ShareToAvatar()
    {
        // props 0-29 unlocked, 1,000 short of the UFO (300,000); gold for it and the laser gun (800,000)
        Play("PropBuyData 30", "UnlockPropGold 299000", "Gold 801000");
        DieFast();
        Animator unlocked = Panel("GiftCanvas/UnlockPropPanel");
        // The 1,000 short is paid from the gold, so the UFO unlocks and mPropUnlockData goes from
        // 30 to 31.
        Until(() => unlocked.GetBool("IsOpen"), 5f, "UFO unlocked");
        Assert.Equal("UFO", Text("GiftCanvas/UnlockPropIcon/Name"));
        Assert.Equal(31, Prefs.mPropUnlockData);

        Until(() => Text("GiftCanvas/UnlockPropIcon/Price") == "800000", 3f, "next prop shown");
        Image bar = Find("MenuGameCanvas/ScorePanel/Board/GoldGroup/PropProgress/PropBar").GetComponent<Image>();
        // The board is checked mid-count: the laser gun's bar is partly filled and the shown gold
        // lies between 1 and its 800,000 price.
        Until(() => bar.fillAmount > 0.2f, 3f, "gold flows into the laser gun");
        Assert.True(bar.fillAmount < 0.9f);
        int shown = int.Parse(Text("MenuGameCanvas/ScorePanel/Board/GoldGroup/Gold"));
        Assert.InRange(shown, 1, 800000);

        // Leaving the board mid-count settles the rest at once. The laser gun unlocks (32), all
        // props count as unlocked, and the gold text is replaced.
        string board = Run("tap MenuGameCanvas/ScorePanel Btn_Leaderboard");     // leaves the count
        Assert.Contains("Leaderboard:", board);
        Assert.Equal(32, Prefs.mPropUnlockData);
        Assert.True(Prefs.mIsAllPropsUnlocked);
        Assert.Equal(">> PLUTE <<", Text("MenuGameCanvas/ScorePanel/Board/GoldGroup/Gold"));
        Assert.False(Find("MenuGameCanvas/ScorePanel/AdsButton").activeSelf);

        Run("tap MenuGameCanvas/ScorePanel Btn_Share");
        Run("wait 0.5");
        // Share ends in the scene with build index 3.
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ScoreBoard_LeavingMidCount_SavesWhatTheFinishedCountSaves()
    {
        // 60 gold toward the frog (100) and 300 more: the frog, the balloon (110), the jar (125), 25 toward the bomb
        string[] prefs = { "PropBuyData 4", "UnlockPropGold 60", "Gold 300" };
        // Worked from the prefs: 60 + 300 = 360 toward props. The frog (100), balloon (110) and
        // jar (125) take 335, leaving 25 toward the bomb, with props going from 4 to 7 and gold to
        // 0.
        const string saved = "gold 0 props 7 propGold 25";
        System.Func<string> sums = () => "gold " + Prefs.mGold + " props " + Prefs.mPropUnlockData + " propGold " + Prefs.mPropUnlockGold;
        Play(prefs);
        DieFast();
        Until(() => sums() == saved, 15f, "the count over");

        Run("tap MenuGameCanvas/ScorePanel Btn_Play 2");
        Run("wait 3.4");
        // The second game rewrites the same prefs after its countdown, so its board starts from
        // the same sums as the first.
        foreach (string p in prefs) Run("prefs " + p);
        DieFast();
        Run("tap MenuGameCanvas/ScorePanel Btn_Share");          // leaves the count before it starts
        // Leaving before the count starts must store exactly what the finished count stored.
        Assert.Equal(saved, sums());
    }

    [Fact]
    public void FreeGift_ThirdGameWithTwoPrey_OpensGift_Gives5000ThenCountResumes()
    {
        Play("EffectiveNum 2");
        Eat(0);
        Eat(0);
        int mark = StandIn.Sounds.Count;
        DieFast();
        Animator gift = Panel("GiftCanvas/GiftPanel");
        Assert.True(gift.GetBool("IsOpen"));
        Run("wait 1.1");                                         // its clip: the gift comes in, then waits
        Assert.Equal(new[] { "GiftPanel: giftPackage_start", "GiftPanel: giftPackage_idle" },
            Heard(mark).FindAll(h => h.StartsWith("GiftPanel")));
        // With EffectiveNum at 2, this game counts as the third, and the gift panel opens at its
        // death.
        Assert.Equal(3, Prefs.mEffectiveNum);
        int gold = Prefs.mGold;

        Run("tap GiftCanvas/GiftPanel Event_FreeGift");
        Animator freeGold = Panel("GiftCanvas/FreeGoldPanel");
        Assert.True(freeGold.GetBool("IsOpen"));
        Assert.Equal("+5000", Text("GiftCanvas/FreeGoldPanel/Text"));
        // The free gift adds 5,000 at once, the panel shows it, and it closes by itself within 1.1
        // s.
        Assert.Equal(gold + 5000, Prefs.mGold);
        Run("wait 1.1");
        Assert.False(freeGold.GetBool("IsOpen"));
        // The gift's gold is then counted into props: the frog unlocks, taking the count from 4 to
        // 5.
        Until(() => Prefs.mPropUnlockData == 5, 5f, "the gift's gold unlocks the frog");
        mark = StandIn.Sounds.Count;
        Run("tap GiftCanvas/GiftPanel Btn_ExitGiftPanel");
        Assert.Contains("GiftPanel: giftPackage_end", Heard(mark));
    }

    [Fact]
    public void AdForGold_NoAdFailsAfter5s_FinishedAdGivesLevelGold()
    {
        Play();
        DieFast();
        Animator loading = Panel("GiftCanvas/LoadingPanel");
        Animator failed = Panel("MenuGameCanvas/AdsFailedBox");
        Run("tap MenuGameCanvas/ScorePanel Btn_PlayAds");
        Assert.True(loading.GetBool("IsOpen"));
        // With no ad ready, the loading panel stays open, and the failed box appears between 4.5
        // and 5.1 s, closing the loading panel.
        Run("wait 4.5");
        Assert.False(failed.GetBool("IsOpen"));
        Run("wait 0.6");
        Assert.True(failed.GetBool("IsOpen"));
        Assert.False(loading.GetBool("IsOpen"));
        Run("tap MenuGameCanvas/AdsFailedBox Btn_CloseBox");
        Assert.False(failed.GetBool("IsOpen"));

        int gold = Prefs.mGold;
        // This time an ad is made ready with a Finished result, so tapping shows it and pays.
        Advertisement.StandInReady(ShowResult.Finished);
        Run("tap MenuGameCanvas/ScorePanel Btn_PlayAds");
        Run("wait 0.1");
        Assert.True(Panel("GiftCanvas/FreeGoldPanel").GetBool("IsOpen"));
        // The paid gold depends on the unlock level: four props unlocked is level 0, worth 1,000.
        // The ads button is hidden afterwards.
        Assert.Equal("+1000", Text("GiftCanvas/FreeGoldPanel/Text"));       // 4 props unlocked: level 0
        Assert.Equal(gold + 1000, Prefs.mGold);
        Assert.False(loading.GetBool("IsOpen"));
        Assert.False(Find("MenuGameCanvas/ScorePanel/AdsButton").activeSelf);
    }

    [Fact]
    public void PermanentDoubleGold_X2IconAtStart_CoinCountsTwice()
    {
        Host.Boot();
        Run("wait 3");
        // The flag is set before play, and the X2 icon opens only once the countdown ends.
        Run("prefs IsPermanent2X 1");
        Run("tap MenuCanvas/LoginPanel Btn_PlayGame");
        Animator x2 = Panel("MenuGameCanvas/X2Icon");
        Assert.False(x2.GetBool("IsOpen"));
        Run("wait 3.4");
        Assert.True(x2.GetBool("IsOpen"));

        Eat(0);
        // The prop's gold counts twice here, giving 10 in prefs and in the top bar.
        Assert.Equal(10, Prefs.mGold);
        Assert.Equal("10", Text("GameCanvas/SceneUI/Money"));
    }

    [Fact]
    public void Leaderboard_SignIn_SavedBestReportedAtTheBoard_BoardShown()
    {
        Play("Best 1234");
        Assert.Contains("***HandleAuthenticated: sucess = True", StandIn.Log);
        // Sign-in happens during Play, but nothing is reported to the board until the game ends.
        Assert.Empty(StandIn.Scores);
        // This game scores 0, so the saved best of 1234 is the value reported and shown.
        DieFast();                                               // this game's score 0: the saved best counts
        Assert.Contains(1234L, StandIn.Scores.Values);
        Assert.Equal("1234", Text("MenuGameCanvas/ScorePanel/Board/BestGroup/Best"));
        string board = Run("tap MenuGameCanvas/ScorePanel Btn_Leaderboard");
        Assert.Contains("Leaderboard:", board);
        Assert.Contains("1234", board);
    }

    [Fact]
    public void Effects_PopupScore_HPBarJumpsAndColours_PendantPulses_CreditNamesFadeByHeight()
    {
        Play();
        Eat(0);
        GameObject popup = Host.FindOrNull("PopupScore(Clone)");
        Assert.NotNull(popup);
        // The popup's first child holds the score text, and the popup is destroyed within a
        // second, so it then compares equal to null.
        Assert.Equal("+5", popup.transform.GetChild(0).GetComponent<Text>().text);
        Run("wait 1");
        Assert.True(popup == null, "popup gone");

        Transform bar = Find("GameCanvas/SceneUI/HPgroup/HP").transform;
        Image img = bar.GetComponent<Image>();
        Assert.Equal(1f, bar.localScale.x);
        Hit();
        // A hit makes the HP bar jump (x above 1.2) and turn red. By 0.6 s later both scale and
        // colour are back to normal.
        Assert.True(bar.localScale.x > 1.2f && bar.localScale.y > 1f, "jump " + bar.localScale);
        Assert.True(img.color.r > 0.9f && img.color.g < 0.6f, "red " + img.color.g);
        Run("wait 0.6");
        Assert.Equal(1f, bar.localScale.x);
        Assert.Equal(1f, img.color.g);

        SpriteRenderer pendant = Find("Snake/Head/Skin/head00(Clone)/Pendant").GetComponent<SpriteRenderer>();
        Color before = pendant.color;
        Run("wait 0.2");
        // The pendant's red channel changes within 0.2 s, so its colour is pulsing.
        Assert.NotEqual(before.r, pendant.color.r);

        Run("tap GameCanvas/SceneUI Btn_Pause");
        Run("tap MenuGameCanvas/OptionPanel Btn_Credits");
        Transform names = Find("MenuGameCanvas/CreditsPanel/Names").transform;
        CanvasGroup cg = names.GetComponent<CanvasGroup>();
        // The names' position is set directly and then one frame is run. Alpha is 1 low on the
        // screen and 0 once scrolled up to y 20.
        names.position = new Vector3(0f, -25f, 0f);              // where the credits' scroll clip starts them
        StandIn.Frame();
        Assert.Equal(1f, cg.alpha, 3);
        names.position = new Vector3(0f, 20f, 0f);               // scrolled up out of sight
        StandIn.Frame();
        Assert.Equal(0f, cg.alpha, 3);
    }
}
