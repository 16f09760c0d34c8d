// The rules that the game rests on, each from a fresh world.
using System.Collections.Generic;
using CALNELIA.Common;
using MK.Purchase;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class RuleTests
{
    /// <summary>
    /// Every test boots its own world first, so the prefs read here are that world's fresh store.
    /// </summary>
    static IPrefsManage Prefs { get { return TestWorld.Prefs; } }

    /// <summary>The saved purchase data in one line.</summary>
    static string Saved()
    {
        // Only owned heroes are counted, so the line shows how many heroes are owned rather than
        // the array length.
        int heroes = 0;
        foreach (bool b in Prefs.mGetHeroAllPurchaseData()) if (b) heroes++;
        return "gold " + Prefs.mGold + " propGold " + Prefs.mPropUnlockGold + " props " + Prefs.mPropUnlockData
            + " heroes " + heroes + " x2 " + Prefs.mIsPermanent2X + " allHeroes " + Prefs.mIsAllHerosUnlocked
            + " allProps " + Prefs.mIsAllPropsUnlocked;
    }

    /// <summary>
    /// Booting on empty prefs should leave no gold, four unlocked props, one owned hero and no
    /// unlock-all flags.
    /// </summary>
    const string FirstRun = "gold 0 propGold 0 props 4 heroes 1 x2 False allHeroes False allProps False";

    #region data: first run
    [Fact]
    public void FirstRun_SavesDefaults_AndAllUnlockBuysEveryHero()
    {
        Host.Boot();                                         // scene 0: IPrefsManage.mAwake on empty prefs
        // The saved line must equal the defaults exactly.
        Assert.Equal(FirstRun, Saved());
        Assert.True(Prefs.mGetHeroPurchaseData(0));
        Assert.True(Prefs.mIsMusic && Prefs.mIsSound);

        // A fresh array of 32 is all false, so every true flag read afterwards comes from the
        // unlock-all call.
        Prefs.mSetHeroPurchaseData(new bool[32]);            // none bought: hero 0 must come from the call too
        Prefs.mSetHero_AllUnlock();
        // The unlock keeps the 32 slots instead of shrinking or growing the array.
        Assert.Equal(32, Prefs.mGetHeroAllPurchaseData().Length);
        Assert.All(Prefs.mGetHeroAllPurchaseData(), Assert.True);
    }
    #endregion

    #region purchases
    [Fact]
    public void PurchaseGold_UnlocksPropsInPriceOrder_KeepsLeftover_AllGivesMarkers()
    {
        Host.Boot();
        BuyPrizeBase prize = ManageTemplate<BuyPrizeBase>.Instance;
        Prefs.mGold = 50;
        Prefs.mPropUnlockGold = 60;
        // Working the trace: 50 held plus 60 carried plus 300 bought is 410; props 4 to 6 take
        // 335, and the 75 left over is kept as prop gold while gold drops to 0.
        prize.Purchase_Gold(300);                            // 410: props 4, 5, 6 (100+110+125), 165 is too dear
        Assert.Equal("gold 0 propGold 75 props 7 heroes 1 x2 False allHeroes False allProps False", Saved());
        Prefs.mGold = 90;
        // 90 new gold plus the 75 kept is 165.
        prize.Purchase_Gold(0);                              // 165 pays prop 7 exactly: all spent
        Assert.Equal("gold 0 propGold 0 props 8 heroes 1 x2 False allHeroes False allProps False", Saved());

        prize.Purchase_Gold(2200000);                        // props 7..31 cost 2,104,025
        // Once every prop is bought, both gold fields become -1 and the all-props flag is set.
        Assert.Equal("gold -1 propGold -1 props 32 heroes 1 x2 False allHeroes False allProps True", Saved());
    }

    [Fact]
    public void PurchaseHero_FirstLocked_Random_AndAllWhenFewerLeft()
    {
        Host.Boot();
        BuyPrizeBase prize = ManageTemplate<BuyPrizeBase>.Instance;
        prize.Purchase_Hero(5);
        // Afterwards heroes 0 through 5 are owned and none past them.
        for (int i = 0; i < 32; i++) Assert.Equal(i <= 5, Prefs.mGetHeroPurchaseData(i));

        prize.Purchase_HeroRandom(5);
        int bought = 0;
        for (int i = 0; i < 32; i++) if (Prefs.mGetHeroPurchaseData(i)) bought++;
        // Six owned plus five random makes eleven, and the first six stay owned, so the five new
        // heroes were all locked before.
        Assert.Equal(11, bought);
        for (int i = 0; i <= 5; i++) Assert.True(Prefs.mGetHeroPurchaseData(i));
        Assert.False(Prefs.mIsAllHerosUnlocked);

        // The existing comment puts three heroes still locked, fewer than the five asked for next,
        // so the call must unlock all of them.
        Prefs.mSetHeroPurchaseData(IBit.IntegerToBoolArray(IBit.SetInt(0, 1, 29, true), 32));   // 3 left
        prize.Purchase_HeroRandom(5);
        Assert.All(Prefs.mGetHeroAllPurchaseData(), Assert.True);
        Assert.True(Prefs.mIsAllHerosUnlocked);
    }

    [Theory]
    [InlineData(1, "gold 0 propGold 0 props 4 heroes 6 x2 False allHeroes False allProps False", false)]   // five at random
    [InlineData(2, "gold 0 propGold 0 props 4 heroes 6 x2 False allHeroes False allProps False", true)]    // heroes 1-5
    [InlineData(3, "gold 0 propGold 0 props 4 heroes 1 x2 True allHeroes False allProps False", false)]
    [InlineData(5, "gold -1 propGold -1 props 32 heroes 1 x2 False allHeroes False allProps True", false)]
    [InlineData(6, "gold -1 propGold 0 props 32 heroes 32 x2 True allHeroes True allProps True", true)]
    public void Purchase_PayingStore_GrantsTheIdsReward(int id, string saved, bool firstFive)
    {
        Host.Boot();
        // Each store purchase in this theory succeeds, so the assertions check only the reward
        // granted for the id.
        BillingStore.PayForTests(true);
        PurchaseAndroidManager.Instance.Buy(id);
        // A finished state means the purchase ran to its end before the saved data is checked.
        Assert.Equal(PurchaseAndroidManager.PurchaseState.Finished, PurchaseAndroidManager.Instance.State);
        Assert.Equal(saved, Saved());
        bool[] bought = Prefs.mGetHeroAllPurchaseData();
        // Heroes 1 to 5 are all owned only where the id grants those heroes, or grants every hero.
        Assert.Equal(firstFive, System.Array.TrueForAll(new[] { 1, 2, 3, 4, 5 }, i => bought[i]));
    }
    #endregion

    #region free gift, free gold
    /// <summary>
    /// Simulates one game scene: it wakes the gift manager, counts each prey eaten, and returns
    /// whether a free gift opens when the game ends.
    /// </summary>
    static bool Game(int prey)
    {
        FreeGiftManage gift = ManageTemplate<FreeGiftManage>.Instance;
        gift.mAwake();                                       // each game scene wakes it
        // Each call counts one prey.
        for (int i = 0; i < prey; i++) gift.GetGoldCount();
        return gift.mCalculationFreeGift();
    }

    [Fact]
    public void FreeGift_EveryThirdGameWithTwoPrey()
    {
        Host.Boot();
        List<bool> opened = new List<bool>();
        // Working the trace: games with two or more prey are the ones counted (the third, fourth
        // and sixth to tenth), which makes seven.
        int[] prey = { 1, 0, 2, 5, 1, 2, 2, 2, 2, 2 };
        foreach (int p in prey) opened.Add(Game(p));
        // Gifts open on the sixth and ninth games, which are the third and sixth counted games.
        Assert.Equal(new[] { false, false, false, false, false, true, false, false, true, false }, opened);
        Assert.Equal(7, Prefs.mEffectiveNum);
    }

    [Theory]
    [InlineData(false, false, 2, FreeGiftManage.GiftType.Golds)]     // 3rd game
    [InlineData(false, false, 8, FreeGiftManage.GiftType.Hero)]      // 9th game
    [InlineData(true, false, 8, FreeGiftManage.GiftType.Golds)]      // no hero left to give
    [InlineData(false, true, 2, FreeGiftManage.GiftType.Hero)]       // gold is no use
    public void FreeGift_Type(bool allHeroes, bool allProps, int effectiveBefore, FreeGiftManage.GiftType type)
    {
        Host.Boot();
        Prefs.mIsAllHerosUnlocked = allHeroes;
        Prefs.mIsAllPropsUnlocked = allProps;
        // A count of 2 makes this game the third counted game, and 8 makes it the ninth.
        Prefs.mEffectiveNum = effectiveBefore;
        Assert.True(Game(2));
        // The gift type is read after the game, from the same manager the game used.
        Assert.Equal(type, ManageTemplate<FreeGiftManage>.Instance.mGiftType);
    }

    [Fact]
    public void FreeGold_GoldOfLevel_BandsByUnlockedProps()
    {
        Host.Boot();
        int[] coins = { 1000, 2000, 5000, 10000, 20000, 25000, 30000 };
        for (int props = 4; props <= 32; props++)
        {
            Prefs.mPropUnlockData = props;
            // A new panel is made for each prop count, so each Start reads that count.
            FreeGoldPanelManage panel = new GameObject("FreeGold" + props).AddComponent<FreeGoldPanelManage>();
            StandIn.Frame();                                 // Start reads the unlocked props
            // Working the bands: 8 or fewer props is band 0; 9 to 12 gives (9-5)/4 = 1; 13 gives
            // 2; 28 gives 5; 29 or more is band 6.
            int band = props <= 8 ? 0 : props >= 29 ? 6 : (props - 5) / 4;
            Assert.Equal(coins[band], panel.mGoldOfLevel());
        }
    }
    #endregion

    #region game scene: score, snake, input, props, loop
    /// <summary>
    /// The score texts are found by path under the game canvas.
    /// </summary>
    static Text UIText(string name) { return GameObject.Find("GameCanvas/SceneUI/" + name).GetComponent<Text>(); }

    [Fact]
    public void Score_DoubleCountsGoldTwice_PermanentStaysDouble()
    {
        TestWorld.GameScene();
        ScoreManage score = ManageTemplate<ScoreManage>.Instance;
        score.mSetGoldUI(5);
        score.mSetDouble(true);
        score.mSetGoldUI(5);
        score.mSetDouble(false);
        score.mSetGoldUI(5);
        // Working the trace: 5 plus 5 doubled to 10 plus 5 is 20, shown in the money text as well.
        Assert.Equal(20, Prefs.mGold);
        Assert.Equal("20", UIText("Money").text);

        Prefs.mIsPermanent2X = true;
        // Waking the score again after the permanent flag is set gives a doubling of 2.
        score.mAwake();                                          // a game that starts with it: double from the start
        Assert.Equal(2, score.mIsDouble);
        score.mSetDouble(false);
        // Turning doubling off has no effect while the permanent flag holds.
        Assert.Equal(2, score.mIsDouble);
    }

    [Fact]
    public void Score_BestOnlyRises()
    {
        TestWorld.GameScene();
        ScoreManage score = ManageTemplate<ScoreManage>.Instance;
        score.mSetScoreUI(1234);
        score.mSetBest();
        Assert.Equal(1234, Prefs.mBest);
        // The best score is shown with a thousands separator.
        Assert.Equal("BEST:1,234", UIText("Best").text);

        Prefs.mBest = 5000;
        score.mSetScoreUI(1);
        score.mSetBest();
        // A lower score leaves both the saved best and its text unchanged.
        Assert.Equal(5000, Prefs.mBest);
        Assert.Equal("BEST:1,234", UIText("Best").text);
    }

    [Fact]
    public void Score_AllPropsUnlocked_GoldIsPluteAndNotCounted()
    {
        TestWorld.GameScene();
        ManageTemplate<BuyPrizeBase>.Instance.purchase_PropsUnlockAll();     // gold -1, all props
        ScoreManage score = ManageTemplate<ScoreManage>.Instance;
        score.mAwake();
        // Having every prop unlocked also makes the score double.
        Assert.Equal(2, score.mIsDouble);
        Assert.Equal(">> PLUTE <<", UIText("Money").text);
        score.mSetGoldUI(5);
        // Gold stays at the -1 marker and the text does not change.
        Assert.Equal(-1, Prefs.mGold);
        Assert.Equal(">> PLUTE <<", UIText("Money").text);
    }

    [Fact]
    public void Player_AddBody_DeleteFirstAndLast_NeverBelowFour()
    {
        TestWorld.GameScene();
        PlayerManage player = ManageTemplate<PlayerManage>.Instance;
        List<Transform> snake = player.mSnakeList;
        // A game starts with four entries in the snake list.
        Assert.Equal(4, snake.Count);
        Transform tail = snake[3];
        player.mAddBody();
        player.mAddBody();
        Assert.Equal(6, snake.Count);
        // The position list holds one more entry than the snake list.
        Assert.Equal(7, player.mPositionList.Count);
        // New bodies go in ahead of the tail, so the tail stays the last entry.
        Assert.Same(tail, snake[5]);
        // The entries at index 1 and 2 are kept to check which ones the two deletes remove.
        Transform first = snake[1], last = snake[2];

        // Each delete returns true while the snake is longer than four.
        Assert.True(player.mDeleteBody(0.1f));
        Assert.DoesNotContain(snake, t => ReferenceEquals(t, first));   // (Transform is IEnumerable)
        Assert.True(player.mDeleteBody_last(0.1f));
        Assert.DoesNotContain(snake, t => ReferenceEquals(t, last));
        Assert.Equal(4, snake.Count);
        Assert.Equal(5, player.mPositionList.Count);
        StandIn.Run(0.2f);
        // Removed bodies are destroyed after the delay given, so after 0.2 seconds Unity's null
        // check sees them as gone.
        Assert.True(first == null && last == null);

        // At four entries both deletes return false, and even a long delay removes nothing.
        Assert.False(player.mDeleteBody(0.1f));
        Assert.False(player.mDeleteBody_last(0.1f));
        player.mDeleteBody(10);
        Assert.Equal(4, snake.Count);
    }

    static InputManage TouchDown()
    {
        InputManage input = ControllerSingleton<InputManage>.Instance;
        // The touch starts at the screen centre, and drags move from there.
        StandIn.MousePosition = new Vector3(640, 360, 0);
        input.OnPointerDown(new PointerEventData((EventSystem)null));
        return input;
    }

    /// <summary>The finger moves by pixels (36 px a unit: 250 px passes the 5-unit threshold).</summary>
    static void Drag(InputManage input, float dx, float dy)
    {
        StandIn.MousePosition += new Vector3(dx, dy, 0);
        input.OnDrag(new PointerEventData((EventSystem)null));
    }

    [Fact]
    public void Input_QueuesTwoTurns_TakenInOrder()
    {
        TestWorld.GameScene();
        InputManage input = TouchDown();
        Drag(input, 0, 250);
        // Up and then left are queued, and the third drag leaves the queue at those two.
        Drag(input, -250, 0);
        Drag(input, 0, -250);
        input.OnPointerUp(new PointerEventData((EventSystem)null));
        Assert.Equal(new[] { Dir.Up, Dir.Left }, input.mDirList);
        Assert.Equal(Dir.Up, input.GetInputDir());
        Assert.Equal(Dir.Left, input.GetInputDir());
        // With nothing queued, the last direction taken is returned again.
        Assert.Equal(Dir.Left, input.GetInputDir());        // none queued: keeps going
    }

    [Fact]
    public void Input_NoReversal_NoRepeat()
    {
        TestWorld.GameScene();                               // the snake heads right
        InputManage input = TouchDown();
        Drag(input, -250, 0);                                // reverse
        Drag(input, 250, 0);                                 // repeat
        // Turns are judged against the heading, so reversing it or repeating it queues nothing.
        Assert.Empty(input.mDirList);
        Drag(input, 0, 250);
        Drag(input, 0, 250);                                 // repeat of the queued turn
        Drag(input, 0, -250);                                // its reversal
        Drag(input, 250, 0);
        // Once a turn is queued, later drags are judged against it: a second up and a down are
        // refused, and right is taken.
        Assert.Equal(new[] { Dir.Up, Dir.Right }, input.mDirList);
    }

    [Fact]
    public void Shake_FollowsTheSnakesHeading_LeavesQueuedTurns()
    {
        TestWorld.GameScene();                               // the snake heads right
        InputManage input = TouchDown();
        Drag(input, 0, 250);
        input.OnPointerUp(new PointerEventData((EventSystem)null));
        ManageTemplate<CameraShakeManage>.Instance.mShaking();
        // The shake is fired for the snake's current heading, right, and not for the queued turn.
        Assert.Contains("right", GameObject.Find("Camera").GetComponent<Animator>().Fired);
        Assert.Equal(new[] { Dir.Up }, input.mDirList);
    }

    /// <summary>The game scene after its countdown, with GameMain frozen so that only the test drives the generator.</summary>
    static PropGenerator Generator()
    {
        TestWorld.GameScene();
        // GameMain is paused so the generator moves only when the test calls mUpdate.
        ControllerSingleton<GameMain>.Instance.mPause = true;
        StandIn.Run(3.5f);
        return ManageTemplate<PropGenerator>.Instance;
    }

    [Fact]
    public void PropGenerator_DropsOnlyUnlockedProps_MostlyGold()
    {
        PropGenerator gen = Generator();
        Prefs.mPropUnlockData = 6;
        List<int> ids = new List<int>();
        TestWorld.Frames(40f, () =>
        {
            gen.mUpdate();
            foreach (GameObject prop in gen.mCurrentPropList.ToArray())
            {
                // The two characters after the fourth in a prop's name give its id.
                ids.Add(int.Parse(prop.name.Substring(4, 2)));
                Object.Destroy(prop);
                gen.RemovePropList(prop);
            }
        });
        // Forty seconds of frames give about one prop a second.
        Assert.InRange(ids.Count, 38, 41);
        // With six props unlocked, only ids 0 to 5 can drop.
        Assert.All(ids, id => Assert.InRange(id, 0, 5));
        int gold = ids.FindAll(id => id == 0).Count;
        // Gold, id 0, must be more than half of the drops but not all of them.
        Assert.True(gold > ids.Count / 2 && gold < ids.Count, gold + " coins of " + ids.Count);
    }

    [Fact]
    public void PropGenerator_NothingWhilePaused()
    {
        PropGenerator gen = Generator();
        gen.mPause = true;
        TestWorld.Frames(3f, gen.mUpdate);
        // No prop drops while the generator is paused, however long that lasts.
        Assert.Empty(gen.mCurrentPropList);
        gen.mPause = false;
        TestWorld.Frames(0.1f, gen.mUpdate);
        // One prop appears within a tenth of a second of resuming.
        Assert.Single(gen.mCurrentPropList);
    }
    #endregion
}
