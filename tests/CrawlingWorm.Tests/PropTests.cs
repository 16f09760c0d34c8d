// Each prop family on the snake's head in a game started as a player starts it, and the effect
// BaseDatas gives it seen (gold, score, length, HP, speed, direction, music, what it spawns) through to its end,
// its clips' events firing by themselves; plus the branches the props rest on (walls, bulb and battery order,
// payout ranges, the alien's split).
using System;
using System.Collections.Generic;
using System.Globalization;
using CALNELIA.Common;
using UnityEngine;
using Xunit;

public class PropTests
{
    #region helpers
    /// <summary>
    /// Each property reads the live game objects, so values are current at every use.
    /// </summary>
    static PlayerManage Player { get { return ManageTemplate<PlayerManage>.Instance; } }
    static ScoreManage Score { get { return ManageTemplate<ScoreManage>.Instance; } }
    static int Gold { get { return ManageTemplate<IPrefsManage>.Instance.mGold; } }
    /// <summary>
    /// The length counts the head and its body parts. A fresh game starts at 4, which the asserts
    /// below build on.
    /// </summary>
    static int Length { get { return Player.mSnakeList.Count; } }
    static float HP { get { return ManageTemplate<PlayerState>.Instance.mHP; } }
    static Vector2 Head { get { return Player.mSnakeList[0].position; } }
    static Vector2 Next { get { return Player.mPositionList[0]; } }     // the cell the head is moving to
    /// <summary>
    /// This is the generator's own list of current props. Put adds to it so that props placed by
    /// the tests are handled like generated ones.
    /// </summary>
    static List<GameObject> Board { get { return ManageTemplate<PropGenerator>.Instance.mCurrentPropList; } }
    /// <summary>
    /// The tests read the panel's IsOpen as whether a lock is protecting the snake.
    /// </summary>
    static Animator LockPanel { get { return GameObject.Find("PropCanvas/LockPanel").GetComponent<Animator>(); } }

    /// <summary>A typed command; its output, failing on a host error.</summary>
    static string Run(string line)
    {
        string output = Host.Run(line);
        // The failure message carries both the command and the output, to show which step went
        // wrong.
        Assert.False(output.Contains("error: "), line + " -> " + output);
        return output;
    }

    /// <summary>
    /// The invariant culture keeps the host command as "0.01", not "0,01" under a comma-decimal
    /// culture.
    /// </summary>
    static void Wait(float seconds) { Run("wait " + seconds.ToString(CultureInfo.InvariantCulture)); }

    /// <summary>The game as a player starts it (countdown over, the snake heading right); then the
    /// generator is stopped and its first drops cleared, so only the test's props lie on the board.</summary>
    static void Play()
    {
        Host.Boot();
        // All the prop prefs are written before the menu is reached.
        Run("prefs PropBuyData 31");
        Run("wait 3");
        Run("tap MenuCanvas/LoginPanel Btn_PlayGame");
        // Waiting 3.4 s lets the countdown finish before the board is cleared.
        Run("wait 3.4");
        // Pausing the generator keeps new drops off the board; the drops already made are
        // destroyed and the list is cleared by hand.
        ManageTemplate<PropGenerator>.Instance.mPause = true;
        foreach (GameObject p in Board) UnityEngine.Object.Destroy(p);
        Board.Clear();
        // Unity's Destroy takes effect at the end of the frame, so one short wait lets the cleared
        // objects go before a test places its own props.
        Wait(0.01f);
    }

    /// <summary>Prop id dropped at (x, y) and listed, as the generator drops it.</summary>
    static GameObject Put(int id, float x, float y = 0f, float angle = 0f)
    {
        // The prop id indexes PropGlobal.props, and the angle turns the prop about z. The bulb and
        // battery tests use 180 to reverse their order.
        GameObject prop = UnityEngine.Object.Instantiate(PropGlobal.props[id], new Vector3(x, y, 0f), Quaternion.Euler(0f, 0f, angle)) as GameObject;
        Board.Add(prop);
        return prop;
    }

    /// <summary>n coins in a row from x: the snake grows by n on its way.</summary>
    static void Coins(float x, int n) { for (int i = 0; i < n; i++) Put(0, x + i); }

    /// <summary>The x of the n-th cell ahead of the head (which moves right along y = 0).</summary>
    static float Ahead(int n) { return (float)Math.Ceiling(Head.x - 0.001f) + n; }

    /// <summary>Frames until the condition holds (at most the seconds given).</summary>
    static void Until(Func<bool> done, float seconds, string what)
    {
        // At most seconds × 60 waits of 0.01 are tried; for 2 that is 120. The closing assert
        // re-checks the condition, so one met on the last wait still passes.
        for (int i = 0; i < seconds * 60 && !done(); i++) Wait(0.01f);
        Assert.True(done(), "not within " + seconds + " s: " + what);
    }

    /// <summary>Swipes that turn the snake at the cell given, then at each next cell.</summary>
    static void TurnAt(float x, float y, params string[] dirs)
    {
        Vector2 cell = new Vector2(x, y);
        InputManage input = ControllerSingleton<InputManage>.Instance;
        // The test first waits until the head is bound for the given cell, so the first swipe
        // lands there and not a cell early.
        Until(() => Vector2.Distance(Next, cell) < 0.01f, 5f, "heading to " + cell);
        foreach (string d in dirs)
        {
            // Each swipe waits until no turn is queued and the head is within 0.45 of its next
            // cell. Exactly one queued turn afterwards shows the swipe was taken.
            Until(() => input.mDirList.Count == 0 && Vector2.Distance(Head, Next) < 0.45f, 1f, "turn taken");
            Run("swipe " + d);
            Assert.True(input.mDirList.Count == 1, "swipe " + d + " at " + Head + " next " + Next + " dir " + Player.PlayerDir);
        }
        Until(() => input.mDirList.Count == 0, 1f, "turn taken");
    }

    /// <summary>Steers toward a (moving) target, a swipe a cell, until done.</summary>
    static void Chase(Func<Vector2> target, Func<bool> done, float seconds, string what)
    {
        InputManage input = ControllerSingleton<InputManage>.Instance;
        for (int i = 0; i < seconds * 60 && !done(); i++)
        {
            Wait(0.01f);
            // Steering is skipped while a turn is queued or the head is mid-cell, so at most one
            // swipe is made per cell.
            if (done() || input.mDirList.Count > 0 || Vector2.Distance(Head, Next) > 0.45f) continue;
            Vector2 d = target() - Next;
            Dir dir = Player.PlayerDir;
            bool horizontal = dir == Dir.Left || dir == Dir.Right;
            // along is how far the target lies ahead in the current heading, and across how far it
            // lies sideways. Heading right with the target 1 ahead and 3 up gives along 1, so the
            // snake keeps on. At along 0, across 3 produces a swipe up.
            float along = horizontal ? (dir == Dir.Right ? d.x : -d.x) : (dir == Dir.Up ? d.y : -d.y);
            float across = horizontal ? d.y : d.x;
            // Here && binds tighter than ||. A target that is straight behind (across under 0.5,
            // along -0.5 or less) is not "ahead", so it also gets a swipe: up, or right when
            // heading vertically.
            if (along > 0.5f || Math.Abs(across) < 0.5f && along > -0.5f) continue;     // ahead: keep on
            Run("swipe " + (horizontal ? (across >= 0f ? "up" : "down") : (across >= 0f ? "right" : "left")));
        }
        Assert.True(done(), "not within " + seconds + " s: " + what);
    }

    /// <summary>Round the 1x1 square above the path and back onto the cell given (up, left, down, right).</summary>
    static void LoopAt(float x) { TurnAt(x, 0f, "up", "left", "down", "right"); }

    /// <summary>The root objects of that name.</summary>
    static List<GameObject> Roots(string name)
    {
        List<GameObject> found = new List<GameObject>();
        // Root objects are matched by their exact name, including the "(Clone)" suffix of
        // instantiated objects.
        foreach (GameObject go in Host.Roots()) if (go.name == name) found.Add(go);
        return found;
    }

    /// <summary>The background music (MusicManager's looping source on AudioMain).</summary>
    static AudioSource Music()
    {
        // Only the looping source whose clip name begins with sound_bg counts as the music; other
        // looping sources are skipped.
        foreach (AudioSource a in GameObject.Find("AudioMain").GetComponents<AudioSource>())
            if (a.loop && a.clip != null && a.clip.name.StartsWith("sound_bg")) return a;
        return null;
    }

    /// <summary>
    /// GameObject.Find only returns active objects, unlike Host.Find, which the other paths use.
    /// </summary>
    static Animator Ani(string path) { return GameObject.Find(path).GetComponent<Animator>(); }
    #endregion

    [Fact]
    public void Coin_Gold5Score1Body1()
    {
        Play();
        // The coin is placed two cells ahead, and a second of play runs the head over it.
        GameObject coin = Put(0, Ahead(2));
        Wait(1f);
        Assert.Equal(5, Gold);
        Assert.Equal(1, Score.mGetScore);
        Assert.Equal(5, Length);
        Assert.DoesNotContain(coin, Board);
        Assert.True(coin == null, "the coin is gone");
    }

    [Fact]
    public void SafeLock_NoDamageFor20s_SecondLockPays1000()
    {
        Play();
        // The extra coin makes the body five parts long, so the 1x1 loop ends with the head
        // meeting the tail.
        float x = Ahead(2);
        Put(0, x);                                           // one part more: the loop below meets the body
        Put(1, x + 1);
        Put(1, x + 4);
        LoopAt(x + 2);                                       // round a square: the head meets its tail
        // HP stays at 1 when the head meets the tail, because the first lock is open.
        Assert.Equal(1f, HP);
        Assert.True(LockPanel.GetBool("IsOpen"));
        Until(() => Head.x > x + 5, 2f, "past the second lock");
        // The second lock pays 1,000 on top of the coin's 5, and each adds a point.
        Assert.Equal(5 + 1000, Gold);
        Assert.Equal(1 + 1, Score.mGetScore);

        // 21 s is past the lock's 20 s, so the panel has closed.
        Wait(21f);
        Assert.False(LockPanel.GetBool("IsOpen"));
    }

    [Fact]
    public void PiggyBankAndCups_GoldScoreAndABodyPartEach()
    {
        Play();
        float x = Ahead(2);
        Put(2, x);
        Put(12, x + 1);
        Put(14, x + 2);
        Wait(0.8f);
        // The piggy bank, the first cup and the second cup pay 100, 400 and 800. Their points are
        // 5, 1 and 1, and each adds a body part.
        Assert.Equal(100 + 400 + 800, Gold);
        Assert.Equal(5 + 1 + 1, Score.mGetScore);
        Assert.Equal(4 + 3, Length);
        Wait(0.6f);                                          // their clips: the sparkle, then gone
        foreach (string cup in new[] { "prop02(Clone)", "prop12(Clone)", "prop14(Clone)" })
            Assert.Null(GameObject.Find(cup));
        // All three props leave one sparkle each under the same effect name, and every sparkle
        // fires Do.
        List<GameObject> sparkles = Roots("z_prop12_effect(Clone)");
        Assert.Equal(3, sparkles.Count);
        Assert.All(sparkles, e => Assert.Contains("Do", e.GetComponent<Animator>().Fired));
    }

    [Fact]
    public void Food_HealsAThirdOfItsHPABite_ThreePassesEatIt()
    {
        Play();
        ManageTemplate<PlayerState>.Instance.mHP = -0.9f;   // hurt: HP 0.1
        float x = Ahead(2);
        GameObject cheese = Put(3, x);
        Put(15, x + 3);
        Put(27, x + 6);
        LoopAt(x);                                           // a bite each time the head comes onto it
        LoopAt(x);
        // Two loops mean two bites of the cheese, 0.1 each. The third pass brings the total to 0.4
        // and removes the cheese from the board.
        Assert.Equal(0.1f + 0.2f, HP, 3);
        Until(() => Head.x > x + 2, 1f, "past the cheese");
        Assert.Equal(0.4f, HP, 3);
        Assert.DoesNotContain(cheese, Board);
        Until(() => Head.x > x + 5, 1f, "past the mousse");
        // One pass over the mousse adds 0.2, and one over the hamburger adds a third.
        Assert.Equal(0.4f + 0.2f, HP, 3);
        Until(() => Head.x > x + 8, 1f, "past the hamburger");
        Assert.Equal(0.6f + 1f / 3f, HP, 3);
        Assert.True(cheese == null, "its die clip: the cheese is gone");
    }

    [Fact]
    public void Frog_EatenPays100_AtTheWallAQuarter_JarThrowsTenFrogsBelowTheBoard()
    {
        Play();
        float x = Ahead(2);
        // The frog's moving part is its first child; that child is the object that is destroyed.
        GameObject eaten = Put(4, x).transform.GetChild(0).gameObject;
        GameObject lost = Put(4, -4f, 8f).transform.GetChild(0).gameObject;   // jumps up into the top wall (inner face y = 12)
        GameObject jar = Put(6, x + 3);
        Wait(0.8f);
        // Only the frog in the path is eaten in the first 0.8 s: 100 gold, a point and a body
        // part.
        Assert.Equal(100, Gold);
        Assert.Equal(1, Score.mGetScore);
        Assert.Equal(5, Length);

        Wait(1.6f);                                          // the jar's frogs land below the board
        Assert.True(eaten == null, "its die clip: the frog is gone");
        Assert.True(jar == null, "the jar is gone");
        List<GameObject> frogs = Board.FindAll(p => p.name == "z_prop06_frog(Clone)").ConvertAll(f => f.transform.GetChild(0).gameObject);
        Assert.Equal(10, frogs.Count);
        // All ten frogs from the jar land at y = -11.
        Assert.All(frogs, f => Assert.Equal(-11f, f.transform.position.y));
        Until(() => lost == null, 8f, "the frog at the wall");
        // A frog reaching the wall pays 25 and a point but adds no body part: 100 + 25 = 125.
        Assert.Equal(125, Gold);
        Assert.Equal(2, Score.mGetScore);
        Assert.Equal(5, Length);
        Until(() => frogs.TrueForAll(f => f == null), 30f, "the jar's frogs jumped up to the wall");
        // Each of the jar's ten frogs pays 10 at the wall, and the board ends empty.
        Assert.Equal(125 + 10 * 10, Gold);
        Assert.Empty(Board);
    }

    [Fact]
    public void BalloonAndMushroom_ABalloonOnTheHeadEatsBesideThePathFor20s_MushroomLocksToo()
    {
        Play();
        float x = Ahead(2);
        Put(5, x);
        // The coin one cell off the path at y = 1 is in the balloon's reach; the one at y = 2 is
        // not.
        Put(0, x + 3, 1f);                                   // beside the path: the balloon reaches it
        GameObject far = Put(0, x + 3, 2f);                  // out of reach
        Wait(1f);
        Transform balloon = GameObject.Find("Snake/Head/z_prop05_balloon(Clone)").transform;
        Animator ani = balloon.GetComponent<Animator>();
        Assert.Equal(5, Gold);
        Assert.Equal(5, Length);
        Assert.Contains(far, Board);
        // While a balloon is up, the head's own trigger is turned off.
        Assert.False(GameObject.Find("Snake/Head/HeadTrigger").GetComponent<CircleCollider2D>().enabled);
        Assert.False(LockPanel.GetBool("IsOpen"));

        // The mushroom opens a lock and puts a second balloon on the head.
        Put(9, Ahead(2));
        Wait(0.6f);
        Assert.True(LockPanel.GetBool("IsOpen"));
        int balloons = 0;
        foreach (Transform t in GameObject.Find("Snake/Head").transform) if (t.name == "z_prop05_balloon(Clone)") balloons++;
        Assert.Equal(2, balloons);

        Until(() => ani.Fired.Contains("die"), 20f, "the first balloon's 20 s");
        // After the first balloon's die event, the head trigger is on again.
        Assert.True(GameObject.Find("Snake/Head/HeadTrigger").GetComponent<CircleCollider2D>().enabled);
        Until(() => balloon == null, 1f, "its die clip: the balloon is gone");
    }

    [Fact]
    public void Bomb_Body10()
    {
        Play();
        float x = Ahead(2);
        // Eleven coins bring the length to 15, and the bomb then takes 10 parts, leaving 5.
        Coins(x, 11);
        Put(7, x + 11);
        Until(() => Length == 4 + 11, 3f, "the coins eaten");
        Wait(1f);
        Assert.Equal(4 + 11 - 10, Length);
        Assert.Null(GameObject.Find("prop07(Clone)"));
    }

    [Fact]
    public void Thunder_ThreeStrikesOf10Parts()
    {
        Play();
        float x = Ahead(2);
        Coins(x, 22);
        Put(19, x + 22);
        Until(() => Head.x > x + 22, 5f, "at the thunder");
        List<int> lengths = new List<int> { Length };
        // Sampling 150 short waits records each change in length. Twenty-two coins give 26;
        // strikes of 10 take it to 16 and 6, and the third stops at 4.
        for (int i = 0; i < 150; i++)
        {
            Wait(0.01f);
            if (Length != lengths[lengths.Count - 1]) lengths.Add(Length);
        }
        Assert.Equal(new List<int> { 26, 16, 6, 4 }, lengths);   // the third strike leaves the head and three parts
        Assert.Equal(new List<string> { "Do", "Do", "Do" }, GameObject.Find("prop19(Clone)/lightning").GetComponent<Animator>().Fired);
    }

    [Fact]
    public void ChuzzleAndFluffyBall_ChuzzlesPayWhenEaten_AQuarterAtTheWall()
    {
        Play();
        // The pause comes before the chuzzle is placed, so its child must not move while the game
        // is paused.
        Wait(1f);
        Run("tap GameCanvas/SceneUI Btn_Pause");
        Vector3 at = Put(8, Ahead(2)).transform.GetChild(0).position;
        Wait(1f);
        Assert.Equal(at, GameObject.Find("prop08(Clone)").transform.GetChild(0).position);   // still while paused
        Run("tap MenuGameCanvas/OptionPanel Btn_Back");     // then it crawls down, turns a corner (-10), meets the head
        float x = Ahead(4);
        Put(10, x);
        Until(() => Gold == 200 - 10, 1f, "the chuzzle eaten");
        Assert.Equal(1, Score.mGetScore);
        TurnAt(x + 1, 0f, "down", "left");                   // back along y = -1 to meet the chuzzle thrown to (-11, -1)
        // The fluffy ball throws 16 chuzzles onto the board.
        Until(() => Board.FindAll(p => p.name == "z_prop10_chuzzle(Clone)").Count == 16, 2f, "the fluffy ball's chuzzles");
        Assert.Null(GameObject.Find("prop10(Clone)"));
        Until(() => Board.Count == 0, 6f, "the chuzzles eaten or at the walls");
        // 25/4 is integer division, giving 6, so 15 chuzzles at the walls pay 90. Added to 190 and
        // the 25 of the chuzzle eaten, the total is 305; every chuzzle scores a point.
        Assert.Equal(190 + 25 + 15 * (25 / 4), Gold);
        Assert.Equal(1 + 16, Score.mGetScore);
    }

    [Fact]
    public void Sponge_WallAroundTheBoardSlowsTheSnakeAndTheMusic()
    {
        Play();
        Put(11, Ahead(2));
        Wait(1f);
        Assert.Null(GameObject.Find("prop11(Clone)"));
        Assert.NotNull(GameObject.Find("z_prop11_sponge(Clone)"));
        // In the sponge the speed drops from 6 to 6/5 = 1.2, and the music's pitch drops with it.
        Until(() => Player.Speed < 6f, 2f, "at the sponge on the right (x = 9)");
        Assert.Equal(6f / 5f, Player.Speed, 3);
        Wait(0.5f);
        Assert.InRange(Music().pitch, 0.5f, 0.8f);
        Until(() => Player.Speed == 6f, 2f, "through the sponge");
        // The head has passed x = 9.4 by the time the speed is back to 6. The pitch returns to 1 a
        // second later.
        Assert.True(Head.x > 9.4f, "slowed while in the sponge: " + Head);
        Wait(1f);
        Assert.Equal(1f, Music().pitch);
    }

    [Theory]
    [InlineData(13, 15)]                                     // lollipop floor: a new coin turns into a lollipop (3X), eaten
    [InlineData(25, 50)]                                     // violet floor: a new coin is collected where it lies
    public void Floors_For40sNewCoinsAreLollipopsOrCollected(int id, int gold)
    {
        Play();
        Put(id, Ahead(2));
        Wait(1f);
        string prop = "prop" + id + "(Clone)";
        Assert.Null(GameObject.Find(prop));
        // While a floor lies on the board, the game music switches to pass3 and then returns to
        // pass1 once the floor is gone.
        Assert.Equal("sound_bg_game_pass3", Music().clip.name);
        GameObject floor = GameObject.Find("z_prop" + id + "_gridFloor(Clone)");

        // Coins placed with Put count as dropped by the generator. That is why the floor changes
        // them: 15 gold as a lollipop, or 50 collected where it lies.
        Put(0, Ahead(3));                                    // dropped by the generator
        Wait(0.8f);
        Assert.Equal(gold, Gold);
        Assert.Equal(1, Score.mGetScore);
        Assert.Equal(5, Length);
        Assert.Empty(Board);

        Wait(40f);
        Assert.True(floor == null, "the floor is gone after 40 s");
        Assert.Equal("sound_bg_game_pass1", Music().clip.name);
    }

    [Theory]
    [InlineData(0f, 5 * 60 + 500, 5)]                        // bulbs 1..5 in order: 500 more
    [InlineData(180f, 60, 1)]                                // turned round, bulb 5 first: failed, the rest dead
    public void Bulbs_60EachAnd500InOrder_OutOfOrderFails(float angle, int gold, int lit)
    {
        Play();
        float x = Ahead(2);
        // Centred at x + 4, the five bulbs lie two cells apart, and an angle of 180 reverses their
        // order.
        GameObject bulbs = Put(16, x + 4f, 0f, angle);       // bulbs at x, x+2 .. x+8
        Animator ani = bulbs.GetComponent<Animator>();
        Until(() => Head.x > x + 8.5f, 2f, "past the bulbs");
        // In order: 5 × 60 + 500 = 800 gold and five parts. Reversed, the first bulb reached is
        // bulb 5, which pays 60 and leaves the rest dead.
        Assert.Equal(gold, Gold);
        Assert.Equal(lit, Score.mGetScore);
        Assert.Equal(4 + lit, Length);
        Assert.Empty(Board);
        Assert.Contains("Die", ani.Fired);
        Until(() => bulbs == null, 1f, "its die clip: the bulbs are gone");
    }

    [Theory]
    [InlineData(0f, 8 * 100 + 800, 8)]                       // cells 1..8 clockwise in order: 800 more
    [InlineData(180f, 100, 1)]                               // turned round, cell 5 first: failed, the rest dead
    public void Battery_100ACellAnd800InOrder_OutOfOrderFails(float angle, int gold, int lit)
    {
        Play();
        float x = Ahead(2);
        // Centred at (x + 3, -3), the cells lie round a square of side 6. The three turns take the
        // head right, down, left and up around it.
        GameObject battery = Put(18, x + 3f, -3f, angle);    // cells round a square of side 6, cell 1 at (x, 0)
        Animator ani = battery.GetComponent<Animator>();
        TurnAt(x + 6f, 0f, "down");
        TurnAt(x + 6f, -6f, "left");
        TurnAt(x, -6f, "up");
        Until(() => Head.y > -2.5f, 1f, "past cell 8");
        // In order: 8 × 100 + 800 = 1,600 gold. Reversed, a single cell pays 100.
        Assert.Equal(gold, Gold);
        Assert.Equal(lit, Score.mGetScore);
        Assert.Equal(4 + lit, Length);
        Assert.Empty(Board);
        Assert.Contains("die", ani.Fired);
        Until(() => battery == null, 1f, "its die clip: the battery is gone");
    }

    [Fact]
    public void BatHat_LockAndAnEyeWhoseLightWaveMakesPopsOfCoins()
    {
        Play();
        float x = Ahead(2);
        Put(17, x);
        Put(0, x + 1);
        Until(() => GameObject.Find("z_prop17_pop(Clone)") != null, 1f, "a pop where the wave meets the coin");
        Assert.True(LockPanel.GetBool("IsOpen"));
        GameObject pop = GameObject.Find("z_prop17_pop(Clone)");
        // The pop appears at the coin's cell, x + 1.
        Assert.Equal(x + 1, pop.transform.position.x);
        Wait(0.6f);
        // The coin pays 5 and its pop 30, with a point each, while only the coin adds length.
        Assert.Equal(5 + 30, Gold);                          // the coin and its pop
        Assert.Equal(2, Score.mGetScore);
        Assert.Equal(6, Length);
        Until(() => pop == null, 1f, "its clip: the pop is gone");
        Assert.Null(GameObject.Find("prop17(Clone)"));
        Wait(1f);
        Assert.True(Vector2.Distance(GameObject.Find("z_prop17_eye(Clone)").transform.position, Head) < 3f, "the eye follows the head");
    }

    [Fact]
    public void Aerocraft_LockAndACraftThatShootsCoinsToFiveTimes()
    {
        Play();
        float x = Ahead(2);
        Put(21, x);
        GameObject coin = Put(0, x + 2, 1f);                 // beside the path, in the craft's reach
        Until(() => GameObject.Find("z_prop21_head(Clone)") != null, 1f, "the aerocraft");
        Assert.True(LockPanel.GetBool("IsOpen"));
        // Turning up at x + 5 and then left brings the head back along y = 1 to the coin, which
        // the craft's fivefold makes worth 25.
        TurnAt(x + 5f, 0f, "up", "left");                    // back along y = 1 to the coin
        Until(() => coin == null, 2f, "the coin eaten");
        Assert.Equal(5 * 5, Gold);
        Assert.Equal(1, Score.mGetScore);
    }

    [Fact]
    public void BlueArrows_TurnTheSnakeClockwiseAlongTheEdge()
    {
        Play();
        Put(23, Ahead(2));
        Wait(1f);
        Assert.Null(GameObject.Find("prop23(Clone)"));
        Until(() => Player.PlayerDir == Dir.Down, 2f, "turned down at the right edge");
        // At the right edge the snake turns down and heads for (9, -1); at the bottom edge it
        // turns left toward (8, -9).
        Assert.Equal(new Vector2(9f, -1f), Next);
        Until(() => Player.PlayerDir == Dir.Left, 3f, "turned left at the bottom edge");
        Assert.Equal(new Vector2(8f, -9f), Next);
    }

    [Fact]
    public void BanditAndOctopus_FivePayoutsOfTheReels()
    {
        Play();
        Put(20, Ahead(2));
        z_number reels = GameObject.Find("prop20(Clone)/reels").GetComponent<z_number>();
        Wait(3.5f);
        // Each of the five payouts is _godNum, so the gold is 5 × pay.
        int pay = reels._godNum;
        Assert.InRange(pay, 100, 300);                       // five payouts: 500~1,500
        Assert.Equal(5 * pay, Gold);
        Assert.Equal(5, Score.mGetScore);
        Assert.Equal(5, Length);
        // The reels are read from index 2 down to 0 and give pay as three digits. A pay of 150
        // shows "1", "5" and "0".
        Assert.Equal(pay.ToString("000"), reels._reels[2].text + reels._reels[1].text + reels._reels[0].text);
        Assert.Null(GameObject.Find("prop20(Clone)"));

        GameObject octopus = Put(22, Ahead(2));              // pays, jumps away, five times: 1,500~3,000
        List<int> pays = new List<int>();
        int gold = Gold;
        // Every change in gold while chasing the octopus counts as one payout. The chase ends
        // after five, each between 300 and 600, with a body part each.
        Chase(() => octopus.transform.position, () =>
        {
            if (Gold != gold) { pays.Add(Gold - gold); gold = Gold; }
            return pays.Count == 5;
        }, 40f, "five payouts");
        Assert.All(pays, p => Assert.InRange(p, 300, 600));
        Assert.Equal(5 + 5, Length);
        Wait(1.5f);
        Assert.True(octopus == null, "the octopus is gone");
    }

    [Fact]
    public void Egg_HopsAbout_EatenLeavesEightCoinsOf300()
    {
        Play();
        GameObject egg = Put(24, Ahead(8));
        Vector3 from = egg.transform.position;
        Wait(0.5f);
        // In 0.5 s the egg makes one hop of exactly two cells.
        Assert.Equal(2f, Vector2.Distance(egg.transform.position, from), 3);   // a hop of two cells
        Chase(() => egg.transform.position, () => Ani("prop24(Clone)").Fired.Contains("die"), 20f, "the egg eaten");
        Assert.DoesNotContain(egg, Board);
        Vector3 at = egg.transform.position;
        Until(() => egg == null, 1f, "its die clip: the egg is gone");
        List<GameObject> coins = Roots("prop00(Clone)");
        Assert.Equal(8, coins.Count);
        Assert.All(coins, c => Assert.Equal(300, c.GetComponent<Prop00>()._increaseGoldNumber));
        // Once eaten, the egg leaves eight coins of 300 each, every one 2.8 to 4.1 cells from
        // where the egg died.
        Assert.All(coins, c => Assert.InRange(Vector2.Distance(c.transform.position, at), 2.8f, 4.1f));
        Chase(() => coins[0].transform.position, () => Gold > 0, 10f, "a coin of the egg");
        Assert.Equal(300, Gold);
    }

    /// <summary>Where the smallest alien on the board is (the nearest of those): what the snake chases.</summary>
    static Vector2 SmallestAlien()
    {
        GameObject best = null;
        foreach (GameObject a in Board)
        {
            // The smallest scale wins; scales within 0.001 of each other count as equal and go to
            // the one nearer the head. An empty board returns the head itself.
            float d = best == null ? -1f : a.transform.localScale.x - best.transform.localScale.x;
            if (best == null || d < -0.001f || d < 0.001f && Vector2.Distance(a.transform.position, Head) < Vector2.Distance(best.transform.position, Head))
                best = a;
        }
        return best == null ? Head : (Vector2)best.transform.position;
    }

    [Fact]
    public void Mummy_ThreeHitsThrowFiveAliensThatPay()
    {
        Play();
        float x = Ahead(2);
        GameObject mummy = Put(26, x);
        Animator ani = mummy.GetComponent<Animator>();
        LoopAt(x);
        LoopAt(x);
        // Two loops give hit1 and hit2, and the third pass fires die.
        Assert.Equal(new List<string> { "hit1", "hit2" }, ani.Fired);
        Until(() => ani.Fired.Contains("die"), 1f, "the third hit");
        Until(() => mummy == null, 1f, "its die clip: the mummy is gone");
        Until(() => Board.Count == 5, 2f, "five aliens thrown");
        // All five aliens the mummy throws are at scale 0.8.
        Assert.All(Board, a => Assert.Equal(0.8f, a.GetComponent<Prop28>().transform.localScale.x, 3));
        Chase(SmallestAlien, () => Gold > 0, 60f, "an alien of the mummy paid");
        Assert.Equal(300, Gold);
    }

    [Fact]
    public void Alien_SplitsInTwoWhileHalfSizeOrMore_ThenPays300()
    {
        Play();
        Put(28, Ahead(3), 1f);
        Chase(SmallestAlien, () => Gold > 0, 60f, "split down to one that pays");
        Assert.Equal(300, Gold);
        Assert.Equal(1, Score.mGetScore);
        Assert.Equal(5, Length);
        List<double> left = Board.ConvertAll(a => Math.Round(a.transform.localScale.x, 4));   // the other halves
        left.Sort();
        // The leftovers are powers of 0.8, one left at each split. Aliens of 1, 0.8, 0.64 and
        // 0.512 split, while one of 0.4096, below half size, pays 300 when eaten.
        Assert.Equal(new[] { 0.4096, 0.512, 0.64, 0.8 }, left.ToArray());
    }

    [Fact]
    public void Catalyzer_LockAndAHeadSixTimesBigThatEatsBesideThePath()
    {
        Play();
        Put(29, Ahead(2));
        Transform skin = GameObject.Find("Snake/Head/Skin").transform;
        // The head's skin grows to six times its size, and the bottle's end clip removes the prop.
        Until(() => skin.localScale.x == 6f, 1f, "the head grown");
        Assert.True(LockPanel.GetBool("IsOpen"));
        Until(() => GameObject.Find("prop29(Clone)") == null, 1f, "the bottle's end clip, its parent with it");
        // The coin 2.5 cells off the path is eaten by the big head, but one at 3 cells stays. Each
        // prop eaten makes the skin smaller.
        GameObject near = Put(0, Ahead(2), 2.5f);            // two and a half cells beside the path
        GameObject far = Put(0, Ahead(2), 3f);
        Wait(1f);
        Assert.Equal(5, Gold);
        Assert.True(near == null, "eaten by the big head");
        Assert.Contains(far, Board);
        Assert.True(skin.localScale.x < 6f, "each prop eaten shrinks the head");
    }

    [Fact]
    public void Ufo_FiveFlightsEachDropARingOf16CoinsOf300_ThenLeaves()
    {
        Play();
        GameObject ufo = Put(30, Ahead(2));
        Animator ani = ufo.GetComponent<Animator>();
        // The UFO's start event shows it was hit, and the loop then waits through all its flights.
        Until(() => ani.Fired.Contains("start"), 1f, "the UFO hit");
        Until(() => ufo == null, 125f, "its clips: five flights (as many seconds as units), a ring after each, then it leaves");
        // One halo event follows each of the five flights, and end is the last event fired.
        Assert.Equal(5, ani.Fired.FindAll(t => t == "halo").Count);
        Assert.Equal("end", ani.Fired[ani.Fired.Count - 1]);
        Assert.Empty(Board);

        List<Prop00> coins = new List<Prop00>();
        foreach (GameObject ring in Roots("z_prop30_halo(Clone)"))
            foreach (Transform c in ring.transform) coins.Add(c.GetComponent<Prop00>());
        // Each ring holds 16 coins of 300, so five rings give 80 coins.
        Assert.Equal(5 * 16, coins.Count);
        Assert.All(coins, c => Assert.Equal(300, c._increaseGoldNumber));   // +24,000 in all
    }

    [Fact]
    public void LaserGun_BurnsTheBodyFromTheTailToFourParts()
    {
        Play();
        float x = Ahead(2);
        Coins(x, 5);
        Put(31, x + 5);
        Until(() => GameObject.Find("z_prop31_laserGun(Clone)") != null, 2f, "the laser gun");
        // Five coins bring the length to 9 before the gun appears.
        Assert.Equal(4 + 5, Length);
        GameObject laser = Host.Find("z_prop31_laserGun(Clone)/head/line");
        Until(() => laser.activeSelf, 1f, "its clip aims the laser");
        // With a length of 9 this takes the transform at index 5. Its leaving the snake list shows
        // the burning works from the tail end.
        Transform tail = Player.mSnakeList[Length - 4];
        Until(() => !Player.mSnakeList.Exists(t => ReferenceEquals(t, tail)), 1f, "it fires at the tail");
        Until(() => Length == 4, 1f, "burnt to four parts");
        Wait(0.7f);
        // Within 0.7 s of the length reaching 4, the laser line is off and the gun has fired end.
        // The gun is then removed, and the length stays at 4.
        Assert.False(laser.activeSelf);
        Assert.Contains("end", Ani("z_prop31_laserGun(Clone)").Fired);
        Until(() => GameObject.Find("z_prop31_laserGun(Clone)") == null, 1f, "the gun goes after its end clip");
        Assert.Equal(4, Length);
        Assert.Null(GameObject.Find("prop31(Clone)"));
    }
}
