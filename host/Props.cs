// Host: the props' prefabs, built in C# as the inspector would have wired them, and registered for
// Resources.Load: prop00–prop31 (PropGlobal: "Prefabs/Props/Props/propNN"), the two prefabs the props
// load by path (z_prop13_lollipop, z_prop23_blueArrow) and every prefab a prop's public field points at
// (frogs, chuzzles, aliens, balloon, eye, light wave, arrows, sponges, laser gun, floors, halo ...).
// Art is the stand-in's blank placeholder. Animation events (PlayOther, Event_Die, Event_Deleted, StartMove,
// GiveOut, StartLaser, Event_Destroy ...) are not sent by anything here: the host's `tap PATH METHOD` sends them.
//
// Layout conventions:
// - A prop's root is named after its path's last part, so its copy is "propNN(Clone)".
// - Whatever the snake eats carries tag "Prop" on the object with the collider (the balloon and the big
//   head react to "Prop"); colliders are small (radius 0.4) so neighbours on the 1-unit grid never touch.
// - Where a script moves or removes "its parent" (frog, chuzzle, catalyzer), the script sits on a child
//   and the root is what the generator lists; elsewhere the script sits on the root and its own
//   "_ob"/"_father" field points back at the root.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Props
{
    #region Constants
    public const string Folder = "Prefabs/Props/Props/";
    public const string ParaCurvePath = "Prefabs/Props/PropParaCurve";
    public const string PropTag = "Prop";
    public const string HeadTag = "PlayerHeadTrigger";
    /// <summary>Collider radius of one prop (a grid cell is 1 unit).</summary>
    public const float R = 0.4f;
    /// <summary>The "protective walls" (sponges 11, blue arrows 23) run round the board on these lines.</summary>
    public const float Edge = 9f;
    #endregion

    /// <summary>The prefabs by name (path's last part), for the tests.</summary>
    public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

    public static void RegisterAll()
    {
        Prefabs.Clear();

        // parts first: props' fields point at them
        if (Resources.Load<GameObject>(ParaCurvePath) == null)
            StandIn.Prefab(ParaCurvePath, ParaCurve);

        GameObject coin = Reg("prop00", () => Coin("prop00", 5));
        Reg("z_prop13_lollipop", () => Coin("z_prop13_lollipop", 15));
        Reg("z_prop23_blueArrow", BlueArrows);

        GameObject lockMark = Reg("z_prop01_lock", LockMark);
        GameObject balloon = Reg("z_prop05_balloon", Balloon);
        GameObject jarFrog = Reg("z_prop06_frog", () => Frog("z_prop06_frog", 40));
        GameObject chuzzle = Reg("z_prop10_chuzzle", Chuzzle);
        GameObject sponges = Reg("z_prop11_sponge", Sponges);
        GameObject cupEffect = Reg("z_prop12_effect", CupEffect);
        GameObject floor13 = Reg("z_prop13_gridFloor", Floor13);
        GameObject pop = Reg("z_prop17_pop", Pop);
        GameObject wave = Reg("z_prop17_lightwave", () => LightWave(pop));
        GameObject eye = Reg("z_prop17_eye", () => Eye(wave));
        GameObject line21 = Reg("z_prop21_line", () => Effect("z_prop21_line"));
        GameObject boom21 = Reg("z_prop21_boom", () => Effect("z_prop21_boom"));
        GameObject head21 = Reg("z_prop21_head", () => AeroHead(line21, boom21));
        GameObject floor25 = Reg("z_prop25_gridFloor", Floor25);
        GameObject alien26 = Reg("z_prop26_alien", () => Alien("z_prop26_alien", 0.8f));
        GameObject trigger29 = Reg("z_prop29_trigger", BigHead);
        GameObject halo = Reg("z_prop30_halo", Halo);
        GameObject laserGun = Reg("z_prop31_laserGun", LaserGun);

        // the 32 props, in BaseDatas' order
        Reg("prop01", () => Mushroom("prop01", lockMark));          // SafeLock
        Reg("prop02", () => Cup("prop02", cupEffect, 100, 5));       // Piggybank
        Reg("prop03", () => Food("prop03", 0.3f));                   // Cheese
        Reg("prop04", () => Frog("prop04", 100));                    // Frog
        Reg("prop05", () => BalloonProp("prop05", balloon));         // Balloon
        Reg("prop06", () => FrogJar(jarFrog));                       // FrogJar
        Reg("prop07", Bomb);                                         // Bomb
        Reg("prop08", ChuzzleProp);                                  // Chuzzle
        Reg("prop09", () => Mushroom("prop09", balloon));            // Mushroom
        Reg("prop10", () => FluffyBall(chuzzle));                    // FluffyBall
        Reg("prop11", () => Sponge(sponges));                        // ColorSponge
        Reg("prop12", () => Cup("prop12", cupEffect, 400, 1));       // SilverCup
        Reg("prop13", () => Lollipop("prop13", floor13));            // Lollipop
        Reg("prop14", () => Cup("prop14", cupEffect, 800, 1));       // GoldenCup
        Reg("prop15", () => Food("prop15", 0.6f));                   // Mousse
        Reg("prop16", Bulbs);                                        // Bulb
        Reg("prop17", () => BatHat(eye));                            // BatHat
        Reg("prop18", Battery);                                      // Battery
        Reg("prop19", Thunder);                                      // Thunder
        Reg("prop20", Bandit);                                       // Bandit
        Reg("prop21", () => Aerocraft(head21));                      // Aerocraft
        Reg("prop22", Octopus);                                      // Octopus
        Reg("prop23", BlueArrowProp);                                // BlueArrow
        Reg("prop24", () => Egg(coin));                              // Egg
        Reg("prop25", () => Lollipop("prop25", floor25));            // Violet
        Reg("prop26", () => Mummy(alien26));                         // Mummy
        Reg("prop27", () => Food("prop27", 1f));                     // Hamburger
        Reg("prop28", () => Alien("prop28", 1f));                    // Alien
        Reg("prop29", () => Catalyzer(trigger29));                   // Catalyzer
        Reg("prop30", () => Ufo(halo));                              // UFO
        Reg("prop31", () => LaserGunProp(laserGun));                 // LaserGun
    }

    #region Builders: helpers
    static GameObject Reg(string name, Func<GameObject> build)
    {
        GameObject go = StandIn.Prefab(Folder + name, build);
        Prefabs[name] = go;
        return go;
    }

    /// <summary>The stand-in's blank sprite (nobody registers art).</summary>
    static Sprite Art(string name)
    {
        return Resources.Load<Sprite>("Props/Art/" + name);
    }

    static GameObject Go(string name, GameObject parent = null, float x = 0f, float y = 0f)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>An object with a placeholder sprite.</summary>
    static SpriteRenderer Sprite(string name, GameObject parent = null, float x = 0f, float y = 0f)
    {
        SpriteRenderer sr = Go(name, parent, x, y).AddComponent<SpriteRenderer>();
        sr.sprite = Art(name);
        return sr;
    }

    /// <summary>A prop's root: Animator and its picture as child 0.</summary>
    static GameObject Root(string name)
    {
        GameObject go = Go(name);
        go.AddComponent<Animator>();
        Sprite("sprite", go);
        return go;
    }

    static CircleCollider2D Circle(GameObject go, float radius = R)
    {
        CircleCollider2D c = go.AddComponent<CircleCollider2D>();
        c.radius = radius;
        return c;
    }

    static BoxCollider2D Box(GameObject go, float w, float h)
    {
        BoxCollider2D c = go.AddComponent<BoxCollider2D>();
        c.size = new Vector2(w, h);
        return c;
    }

    /// <summary>A square polygon of half-side r (the cups', food's, jar's and hat's outline).</summary>
    static PolygonCollider2D Poly(GameObject go, float r = R)
    {
        PolygonCollider2D c = go.AddComponent<PolygonCollider2D>();
        c.points = new Vector2[] { new Vector2(-r, -r), new Vector2(r, -r), new Vector2(r, r), new Vector2(-r, r) };
        return c;
    }

    /// <summary>A kinematic Rigidbody2D of its own for what is put on the head (balloon, big head):
    /// its touches are its own, not the head's (the head's Rigidbody2D would hand its touches of the
    /// body to PlayerHeadCollider as self-collisions).</summary>
    static void OwnBody(GameObject go)
    {
        Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
        rb.isKinematic = true;
        rb.gravityScale = 0f;
    }

    static GameObject Eaten(GameObject go)
    {
        go.tag = PropTag;
        return go;
    }
    #endregion

    #region Builders: the props
    /// <summary>Prop05 (Balloon): puts the balloon on the head.</summary>
    static GameObject BalloonProp(string name, GameObject balloon)
    {
        GameObject go = Eaten(Root(name));
        Circle(go);
        go.AddComponent<Prop05>()._balloon = balloon.transform;
        return go;
    }

    /// <summary>Prop09 (Mushroom: balloon and injury-free lock). prop01 (SafeLock, "Injury Free: 20s")
    /// has no script of its own: it runs on Prop09, the nearest whose effect includes the lock, with
    /// the self-removing marker instead of a balloon.</summary>
    static GameObject Mushroom(string name, GameObject balloon)
    {
        GameObject go = Eaten(Root(name));
        Circle(go);
        go.AddComponent<Prop09>()._balloon = balloon.transform;
        return go;
    }

    /// <summary>Prop12 (cups). prop02 (Piggybank, "Gold +100, Scores +5") has no script: it runs on
    /// Prop12, the cups' script, whose effect is the same kind (gold, score, one body part).</summary>
    static GameObject Cup(string name, GameObject effect, int gold, int score)
    {
        GameObject go = Eaten(Root(name));
        Poly(go);
        Prop12 p = go.AddComponent<Prop12>();
        p._effect = effect;
        p._increaseGoldNumber = gold;
        p._increaseScore = score;
        p._increaseBody = 1;
        return go;
    }

    /// <summary>Prop15 (food eaten in three bites: two pieces then the rest). Cheese 03 and Hamburger 27
    /// have no script of their own; like Mousse they run on Prop15. hp: the whole food's "HP +n%",
    /// one third per bite.</summary>
    static GameObject Food(string name, float hp)
    {
        GameObject go = Eaten(Root(name));
        Poly(go);
        Prop15 p = go.AddComponent<Prop15>();
        p._ob = new GameObject[]
        {
            Sprite("bite0", go, -0.2f, 0f).gameObject,
            Sprite("bite1", go, 0.2f, 0f).gameObject,
            Sprite("bite2", go, 0f, 0.2f).gameObject
        };
        p._hpr = hp / 3f;
        p._cd = 0.38f;
        return go;
    }

    /// <summary>Prop06 (FrogJar): ten frogs thrown below the board, jumping up through it.</summary>
    static GameObject FrogJar(GameObject frog)
    {
        GameObject go = Eaten(Root("prop06"));
        Poly(go);
        Prop06 p = go.AddComponent<Prop06>();
        p._frog = frog;
        p._frogSprite = Art("frog");
        p._frogEmitter = Go("emitter", go, 0f, 0.5f).transform;
        return go;
    }

    /// <summary>Prop07 (Bomb, "Body -10").</summary>
    static GameObject Bomb()
    {
        GameObject go = Eaten(Root("prop07"));
        Circle(go);
        Prop07 p = go.AddComponent<Prop07>();
        p._num = 10;
        p._eff_Point = Go("effPoint", go).transform;
        return go;
    }

    /// <summary>Prop08 (Chuzzle): crawls a widening square round the middle of the board; the script
    /// removes its parent, so it sits on a child.</summary>
    static GameObject ChuzzleProp()
    {
        GameObject root = Go("prop08");
        ChuzzleBody(root).AddComponent<Prop08>();
        return root;
    }

    /// <summary>Prop10 (FluffyBall): on "PlayOther" throws 16 chuzzles round the board.</summary>
    static GameObject FluffyBall(GameObject chuzzle)
    {
        GameObject go = Eaten(Root("prop10"));
        Circle(go);
        Prop10 p = go.AddComponent<Prop10>();
        p._chuzzle = chuzzle;
        p._chuzzleSprite = Art("chuzzle");
        return go;
    }

    /// <summary>Prop11 (ColorSponge): the sponge wall.</summary>
    static GameObject Sponge(GameObject sponges)
    {
        GameObject go = Eaten(Root("prop11"));
        Circle(go);
        Prop11 p = go.AddComponent<Prop11>();
        p._arrow = sponges;
        p._ani = go.GetComponent<Animator>();
        return go;
    }

    /// <summary>Prop13 (Lollipop) lays its floor. prop25 (Violet, "Automatic 40s, Gold 5X") has no
    /// script of its own: it runs on Prop13, the lollipop's (same effect, "Gold 3X"), with the violet
    /// floor (Prop25_gridFloor).</summary>
    static GameObject Lollipop(string name, GameObject floor)
    {
        GameObject go = Eaten(Root(name));
        Circle(go);
        Prop13 p = go.AddComponent<Prop13>();
        p._gridFloors = floor.transform;
        p._ob = go;
        return go;
    }

    /// <summary>Prop16 (Bulb): five bulbs (Prop16_ani) in a row, numbered 1–5 from the left, two
    /// units apart: in order they pay 500 more, out of order they fail.</summary>
    static GameObject Bulbs()
    {
        GameObject go = Root("prop16");
        Prop16 p = go.AddComponent<Prop16>();
        GameObject line = Sprite("line", go, 0f, -0.6f).gameObject;
        line.transform.localScale = new Vector3(0f, 1f, 1f);
        p._Line = line.transform;
        GameObject bulbs = Go("bulbs", go);
        for (int i = 1; i <= 5; i++)
        {
            GameObject b = Eaten(Go("bulb" + i, bulbs, 2f * (i - 3), 0f));
            b.AddComponent<Animator>();
            b.AddComponent<SpriteRenderer>().sprite = Art("bulb");
            Circle(b);
            b.AddComponent<Prop16_ani>()._num = i;
        }
        return go;
    }

    /// <summary>Prop17 (BatHat): lock and the eye.</summary>
    static GameObject BatHat(GameObject eye)
    {
        GameObject go = Eaten(Root("prop17"));
        Poly(go);
        go.AddComponent<Prop17>()._eyeRs = eye.transform;
        return go;
    }

    /// <summary>Prop18 (Battery): the battery and eight cells (Prop18_ani, three levels down) round it
    /// on a square of side 6, numbered 1–8 clockwise from the top left.</summary>
    static GameObject Battery()
    {
        GameObject go = Eaten(Root("prop18"));
        Box(go, 2f * R, 2f * R);
        Prop18 p = go.AddComponent<Prop18>();
        p._batteryIn = Sprite("batteryIn", go).transform;
        GameObject lines = Go("lines", go);
        p._lines = new GameObject[8];
        for (int i = 0; i < 8; i++)
            p._lines[i] = Sprite("line" + (i + 1), lines).gameObject;
        GameObject ring = Go("ring", Go("cells", go));
        int[,] at = { { -3, 3 }, { 0, 3 }, { 3, 3 }, { 3, 0 }, { 3, -3 }, { 0, -3 }, { -3, -3 }, { -3, 0 } };
        for (int i = 0; i < 8; i++)
        {
            GameObject c = Eaten(Go("cell" + (i + 1), ring, at[i, 0], at[i, 1]));
            c.AddComponent<Animator>();
            c.AddComponent<SpriteRenderer>().sprite = Art("cell");
            Circle(c);
            c.AddComponent<Prop18_ani>()._num = i + 1;
        }
        return go;
    }

    /// <summary>Prop19 (Thunder, "Body -30": three strikes of ten).</summary>
    static GameObject Thunder()
    {
        GameObject go = Eaten(Root("prop19"));
        Circle(go);
        Prop19 p = go.AddComponent<Prop19>();
        p._num = 3;
        GameObject eff = Go("lightning", go);
        eff.AddComponent<Animator>();
        eff.AddComponent<SpriteRenderer>().sprite = Art("lightning");
        p._effect = eff.transform;
        return go;
    }

    /// <summary>The bandit's and octopus's common parts (Prop20's fields) and their reels (z_number).</summary>
    static void Slot(GameObject go, Prop20 p)
    {
        p._color = new Color(1f, 0.85f, 0.3f);
        p._father = go;
        p._ani = go.GetComponent<Animator>();
        p._mouth = Go("mouth", go, 0f, -0.5f).transform;
        p._spriteRenderer = new SpriteRenderer[]
        {
            go.transform.GetChild(0).GetComponent<SpriteRenderer>(),
            Sprite("handle", go, 0.4f, 0f)
        };
        Reels(go);
    }

    /// <summary>The three reels (z_number) the Prop20/Prop22 scripts find; gold of each of the five
    /// payouts: Bandit 100–300 ("+500~1,500"), Octopus 300–600 ("+1,500~3,000").</summary>
    static void Reels(GameObject go)
    {
        GameObject reels = Go("reels", go, 0f, 0.3f);
        z_number z = reels.AddComponent<z_number>();
        bool octopus = go.GetComponent<Prop22>() != null;
        z._minGold = octopus ? 300 : 100;
        z._maxGold = octopus ? 600 : 300;
        z._reels = new UnityEngine.UI.Text[3];
        for (int i = 0; i < 3; i++)
        {
            UnityEngine.UI.Text t = Go("reel" + i, reels, 0.25f * (1 - i), 0f).AddComponent<UnityEngine.UI.Text>();
            t.text = "0";
            z._reels[i] = t;
        }
    }

    /// <summary>Prop20 (Bandit, "Gold +500~1,500": five payouts of the reels' number).</summary>
    static GameObject Bandit()
    {
        GameObject go = Eaten(Root("prop20"));
        Box(go, 2f * R, 2f * R);
        Slot(go, go.AddComponent<Prop20>());
        return go;
    }

    /// <summary>Prop22 (Octopus, "Gold +1,500~3,000": pays, jumps away, five times).</summary>
    static GameObject Octopus()
    {
        GameObject go = Eaten(Root("prop22"));
        Circle(go);
        Slot(go, go.AddComponent<Prop22>());
        return go;
    }

    /// <summary>Prop21 (Aerocraft): lock and the aerocraft.</summary>
    static GameObject Aerocraft(GameObject head)
    {
        GameObject go = Eaten(Root("prop21"));
        Circle(go);
        go.AddComponent<Prop21>()._eyeRs = head.transform;
        return go;
    }

    /// <summary>Prop23 (BlueArrow): lays the arrow wall (Resources z_prop23_blueArrow).</summary>
    static GameObject BlueArrowProp()
    {
        GameObject go = Eaten(Root("prop23"));
        Circle(go);
        go.AddComponent<Prop23>();
        return go;
    }

    /// <summary>z_prop23_blueArrow: arrows (Prop23_trigger) round the board that turn the snake along
    /// the edge, clockwise: left side up (2), top right (0), right side down (3), bottom left (1).</summary>
    static GameObject BlueArrows()
    {
        GameObject root = Go("z_prop23_blueArrow");
        int[] dirs = { 2, 0, 3, 1 };
        EdgeRing(root, "arrow", (go, side) =>
        {
            Prop23_trigger t = go.AddComponent<Prop23_trigger>();
            t._dir = dirs[side];
            t._destroyTime = 30f;
        });
        return root;
    }

    /// <summary>Prop24 (Egg): hops round; eaten, on "Event_Die" it leaves eight coins of 300.</summary>
    static GameObject Egg(GameObject coin)
    {
        GameObject go = Eaten(Root("prop24"));
        Circle(go);
        Prop24 p = go.AddComponent<Prop24>();
        p._ob = go.transform;
        p._sub = go.transform.GetChild(0).gameObject;
        p._rs = coin;
        p._gold = 300;
        p._goldDistance = 2f;
        p._speed = 5f;
        p._jumpGrid = 2;
        return go;
    }

    /// <summary>Prop26 (Mummy): three pushes, then five aliens (scale 0.8: eight pieces of 300 each).</summary>
    static GameObject Mummy(GameObject alien)
    {
        GameObject go = Eaten(Root("prop26"));
        Circle(go);
        Prop26 p = go.AddComponent<Prop26>();
        p._ob = go;
        p._mouth = Go("mouth", go, 0f, 0.5f).transform;
        p._alien = alien;
        p._alienTex = Art("alien");
        return go;
    }

    /// <summary>Prop29 (Catalyzer): the big head and the lock; the script removes its parent.</summary>
    static GameObject Catalyzer(GameObject trigger)
    {
        GameObject root = Go("prop29");
        GameObject b = Eaten(Go("bottle", root));
        b.AddComponent<Animator>();
        b.AddComponent<SpriteRenderer>().sprite = Art("bottle");
        Circle(b);
        b.AddComponent<Prop29>()._propTrigger = trigger.transform;
        return root;
    }

    /// <summary>Prop30 (UFO): on StartMove flies, on GiveOut drops a halo of coins, five times.</summary>
    static GameObject Ufo(GameObject halo)
    {
        GameObject go = Eaten(Root("prop30"));
        Circle(go);
        Prop30 p = go.AddComponent<Prop30>();
        p._maxNum = 5;
        p._speed = 1f;
        p._ob = halo;
        p._point = Go("point", go, 0f, -0.5f).transform;
        return go;
    }

    /// <summary>Prop31 (LaserGun): calls the laser gun.</summary>
    static GameObject LaserGunProp(GameObject gun)
    {
        GameObject go = Eaten(Root("prop31"));
        Circle(go);
        go.AddComponent<Prop31>()._laserGun = gun;
        return go;
    }
    #endregion
}
