// Host: the props' prefabs, built in C# as the inspector would have wired them, and registered for
// Resources.Load: prop00–prop31 (PropGlobal: "Prefabs/Props/Props/propNN"), the two prefabs the props
// load by path (z_prop13_lollipop, z_prop23_blueArrow) and every prefab a prop's public field points at
// (frogs, chuzzles, aliens, balloon, eye, light wave, arrows, sponges, laser gun, floors, halo ...).
// Art is the stand-in's blank placeholder. The events of each prefab's clips (PlayOther, Event_Die, Event_Deleted,
// StartMove, GiveOut, StartLaser, Event_Destroy ...) are named beside it with Clip: they fire by themselves after the
// trigger that starts their clip (AnimationEvents), as Unity's clips do; `tap` is only for buttons.
//
// Layout conventions:
// - A prop's root is named after its path's last part, so its copy is "propNN(Clone)".
// - Whatever the snake eats carries tag "Prop" on the object with the collider (the balloon and the big
//   head react to "Prop"); colliders are small (radius 0.4) so neighbours on the 1-unit grid never touch.
// - Where a script moves or removes "its parent" (frog, chuzzle, catalyzer), the script sits on a child
//   and the root is what the generator lists; elsewhere the script sits on the root and its own
//   "_ob"/"_father" field points back at the root.
using System;
using UnityEngine;
using static Build;

public static partial class Props
{
    /// <summary>Collider radius of one prop (a grid cell is 1 unit).</summary>
    const float R = 0.4f;
    /// <summary>The "protective walls" (sponges 11, blue arrows 23) run round the board on these lines.</summary>
    const float Edge = 9f;

    public static void RegisterAll()
    {
        // parts first: props' fields point at them
        StandIn.Prefab("Prefabs/Props/PropParaCurve", ParaCurve);

        GameObject coin = Reg("prop00", n => Coin(n, 5));
        Reg("z_prop13_lollipop", n => Coin(n, 15));
        Reg("z_prop23_blueArrow", BlueArrows);

        GameObject lockMark = Reg("z_prop01_lock", LockMark);
        GameObject balloon = Reg("z_prop05_balloon", Balloon);
        GameObject jarFrog = Reg("z_prop06_frog", n => Frog(n, 40));
        GameObject chuzzle = Reg("z_prop10_chuzzle", Chuzzle<Prop10_trigger>);
        GameObject sponges = Reg("z_prop11_sponge", Sponges);
        GameObject cupEffect = Reg("z_prop12_effect", Effect<EffectsBase>);   // the cups' sparkle
        GameObject floor13 = Reg("z_prop13_gridFloor", Floor13);
        GameObject pop = Reg("z_prop17_pop", Pop);
        GameObject wave = Reg("z_prop17_lightwave", n => LightWave(n, pop));
        GameObject eye = Reg("z_prop17_eye", n => Eye(n, wave));
        GameObject line21 = Reg("z_prop21_line", n => Animated(n, n));      // the aerocraft's shot: its line
        GameObject boom21 = Reg("z_prop21_boom", n => Animated(n, n));      // and its burst
        GameObject head21 = Reg("z_prop21_head", n => AeroHead(n, line21, boom21));
        GameObject floor25 = Reg("z_prop25_gridFloor", Floor25);
        GameObject alien26 = Reg("z_prop26_alien", n => Alien(n, 0.8f));
        GameObject trigger29 = Reg("z_prop29_trigger", BigHead);
        GameObject halo = Reg("z_prop30_halo", Halo);
        GameObject laserGun = Reg("z_prop31_laserGun", LaserGun);

        // the 32 props, in BaseDatas' order
        Reg("prop01", n => BalloonProp<Prop09>(n, lockMark));       // SafeLock
        Reg("prop02", n => Cup(n, cupEffect, 100, 5));              // Piggybank
        Reg("prop03", n => Food(n, 0.3f));                          // Cheese
        Reg("prop04", n => Frog(n, 100));                           // Frog
        Reg("prop05", n => BalloonProp<Prop05>(n, balloon));        // Balloon
        Reg("prop06", n => FrogJar(n, jarFrog));                    // FrogJar
        Reg("prop07", Bomb);                                        // Bomb
        Reg("prop08", Chuzzle<Prop08>);                             // Chuzzle
        Reg("prop09", n => BalloonProp<Prop09>(n, balloon));        // Mushroom
        Reg("prop10", n => FluffyBall(n, chuzzle));                 // FluffyBall
        Reg("prop11", n => Sponge(n, sponges));                     // ColorSponge
        Reg("prop12", n => Cup(n, cupEffect, 400, 1));              // SilverCup
        Reg("prop13", n => Lollipop(n, floor13));                   // Lollipop
        Reg("prop14", n => Cup(n, cupEffect, 800, 1));              // GoldenCup
        Reg("prop15", n => Food(n, 0.6f));                          // Mousse
        Reg("prop16", Bulbs);                                       // Bulb
        Reg("prop17", n => BatHat(n, eye));                         // BatHat
        Reg("prop18", Battery);                                     // Battery
        Reg("prop19", Thunder);                                     // Thunder
        Reg("prop20", n => Slot<Prop20>(n, 100, 300));              // Bandit
        Reg("prop21", n => Aerocraft(n, head21));                   // Aerocraft
        Reg("prop22", n => Slot<Prop22>(n, 300, 600));              // Octopus
        Reg("prop23", BlueArrowProp);                               // BlueArrow
        Reg("prop24", n => Egg(n, coin));                           // Egg
        Reg("prop25", n => Lollipop(n, floor25));                   // Violet
        Reg("prop26", n => Mummy(n, alien26));                      // Mummy
        Reg("prop27", n => Food(n, 1f));                            // Hamburger
        Reg("prop28", n => Alien(n, 1f));                           // Alien
        Reg("prop29", n => Catalyzer(n, trigger29));                // Catalyzer
        Reg("prop30", n => Ufo(n, halo));                           // UFO
        Reg("prop31", n => LaserGunProp(n, laserGun));              // LaserGun
    }

    #region Builders: helpers
    /// <summary>Registers the prefab "Prefabs/Props/Props/NAME", built with NAME as its root's name.</summary>
    static GameObject Reg(string name, Func<string, GameObject> build)
    {
        return StandIn.Prefab("Prefabs/Props/Props/" + name, () => build(name));
    }

    /// <summary>The stand-in's blank sprite (nobody registers art).</summary>
    static Sprite Art(string name)
    {
        return Resources.Load<Sprite>("Props/Art/" + name);
    }

    /// <summary>An object with a placeholder sprite.</summary>
    static SpriteRenderer Sprite(string name, GameObject parent = null, float x = 0f, float y = 0f)
    {
        SpriteRenderer sr = Go(name, parent, x, y).AddComponent<SpriteRenderer>();
        sr.sprite = Art(name);
        return sr;
    }

    /// <summary>An object with an Animator and the placeholder sprite art.</summary>
    internal static GameObject Animated(string name, string art, GameObject parent = null, float x = 0f, float y = 0f)
    {
        GameObject go = Go(name, parent, x, y);
        go.AddComponent<Animator>();
        go.AddComponent<SpriteRenderer>().sprite = Art(art);
        return go;
    }

    /// <summary>An effect (EffectsBase: SetScale, SetColor, PlayAnimation: its Animator's trigger "Do").</summary>
    internal static GameObject Effect<T>(string name) where T : EffectsBase
    {
        GameObject go = Animated(name, name);
        go.AddComponent<T>();
        return go;
    }

    /// <summary>A prop's root: Animator and its picture as child 0.</summary>
    static GameObject Root(string name)
    {
        GameObject go = Panel(name);
        Sprite("sprite", go);
        return go;
    }

    static void Circle(GameObject go, float radius = R)
    {
        go.AddComponent<CircleCollider2D>().radius = radius;
    }

    static void Box(GameObject go, float w, float h)
    {
        go.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
    }

    /// <summary>A square polygon of half-side R (the cups', food's, jar's and hat's outline).</summary>
    static void Poly(GameObject go)
    {
        go.AddComponent<PolygonCollider2D>().points = new Vector2[] { new Vector2(-R, -R), new Vector2(R, -R), new Vector2(R, R), new Vector2(-R, R) };
    }

    static GameObject Eaten(GameObject go)
    {
        go.tag = "Prop";
        return go;
    }

    /// <summary>A prop's root that the snake eats, with a round collider.</summary>
    static GameObject RoundProp(string name)
    {
        GameObject go = Eaten(Root(name));
        Circle(go);
        return go;
    }
    #endregion

    #region Builders: the props
    /// <summary>Prop05 (Balloon) puts the balloon on the head; Prop09 (Mushroom) also starts the injury-free
    /// lock. prop01 (SafeLock, "Injury Free: 20s") has no script of its own: it runs on Prop09, the nearest
    /// whose effect includes the lock, with the self-removing marker instead of a balloon.</summary>
    static GameObject BalloonProp<T>(string name, GameObject balloon) where T : Prop05
    {
        GameObject go = RoundProp(name);
        go.AddComponent<T>()._balloon = balloon.transform;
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
        Clip(go, "Die", 0.3f, "Event_PlayEffect");                 // the sparkle, then gone
        Clip(go, "Die", 0.6f, "Event_Destroy", 0);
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
        Clip(go, "die", 0.5f, "Event_Destroy", 0);
        return go;
    }

    /// <summary>Prop06 (FrogJar): ten frogs thrown below the board, jumping up through it.</summary>
    static GameObject FrogJar(string name, GameObject frog)
    {
        GameObject go = Eaten(Root(name));
        Poly(go);
        Prop06 p = go.AddComponent<Prop06>();
        p._frog = frog;
        p._frogSprite = Art("frog");
        p._frogEmitter = Go("emitter", go, 0f, 0.5f).transform;
        Clip(go, "state", 1f, "Event_Destroy", 0);
        return go;
    }

    /// <summary>Prop07 (Bomb, "Body -10").</summary>
    static GameObject Bomb(string name)
    {
        GameObject go = RoundProp(name);
        Prop07 p = go.AddComponent<Prop07>();
        p._num = 10;
        p._eff_Point = Go("effPoint", go).transform;
        return go;
    }

    /// <summary>Prop10 (FluffyBall): on "PlayOther" throws 16 chuzzles round the board.</summary>
    static GameObject FluffyBall(string name, GameObject chuzzle)
    {
        GameObject go = RoundProp(name);
        Prop10 p = go.AddComponent<Prop10>();
        p._chuzzle = chuzzle;
        p._chuzzleSprite = Art("chuzzle");
        Clip(go, "zoomout", 0.5f, "PlayOther");
        return go;
    }

    /// <summary>Prop11 (ColorSponge): the sponge wall.</summary>
    static GameObject Sponge(string name, GameObject sponges)
    {
        GameObject go = RoundProp(name);
        Prop11 p = go.AddComponent<Prop11>();
        p._arrow = sponges;
        p._ani = go.GetComponent<Animator>();
        Clip(go, "zoomin", 0.5f, "PlayOther");
        return go;
    }

    /// <summary>Prop13 (Lollipop) lays its floor. prop25 (Violet, "Automatic 40s, Gold 5X") has no
    /// script of its own: it runs on Prop13, the lollipop's (same effect, "Gold 3X"), with the violet
    /// floor (Prop25_gridFloor).</summary>
    static GameObject Lollipop(string name, GameObject floor)
    {
        GameObject go = RoundProp(name);
        Prop13 p = go.AddComponent<Prop13>();
        p._gridFloors = floor.transform;
        p._ob = go;
        Clip(go, "state", 0.5f, "Event_Delete");
        return go;
    }

    /// <summary>Prop16 (Bulb): five bulbs (Prop16_ani) in a row, numbered 1–5 from the left, two
    /// units apart: in order they pay 500 more, out of order they fail.</summary>
    static GameObject Bulbs(string name)
    {
        GameObject go = Root(name);
        Prop16 p = go.AddComponent<Prop16>();
        GameObject line = Sprite("line", go, 0f, -0.6f).gameObject;
        line.transform.localScale = new Vector3(0f, 1f, 1f);
        p._Line = line.transform;
        GameObject bulbs = Go("bulbs", go);
        for (int i = 1; i <= 5; i++)
        {
            GameObject b = Eaten(Animated("bulb" + i, "bulb", bulbs, 2f * (i - 3)));
            Circle(b);
            b.AddComponent<Prop16_ani>()._num = i;
        }
        Clip(go, null, 0.3f, "Audio_Drop");
        Clip(go, "Die", 0.3f, "Audio_Die");
        Clip(go, "Die", 0.6f, "Event_Destroy", 0);
        return go;
    }

    /// <summary>Prop17 (BatHat): lock and the eye.</summary>
    static GameObject BatHat(string name, GameObject eye)
    {
        GameObject go = Eaten(Root(name));
        Poly(go);
        go.AddComponent<Prop17>()._eyeRs = eye.transform;
        Clip(go, "zoomout", 0.5f, "PlayOther");
        return go;
    }

    /// <summary>Prop18 (Battery): the battery and eight cells (Prop18_ani, three levels down) round it
    /// on a square of side 6, numbered 1–8 clockwise from the top left.</summary>
    static GameObject Battery(string name)
    {
        GameObject go = Eaten(Root(name));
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
            GameObject c = Eaten(Animated("cell" + (i + 1), "cell", ring, at[i, 0], at[i, 1]));
            Circle(c);
            c.AddComponent<Prop18_ani>()._num = i + 1;
        }
        for (int i = 1; i <= 8; i++) Clip(go, "hit", 0.1f * i, "Hit", i);   // hit: the battery drains
        Clip(go, "die", 0.3f, "Audio_Die");
        Clip(go, "die", 0.6f, "Event_Destroy", 0);
        return go;
    }

    /// <summary>Prop19 (Thunder, "Body -30": three strikes of ten).</summary>
    static GameObject Thunder(string name)
    {
        GameObject go = RoundProp(name);
        Prop19 p = go.AddComponent<Prop19>();
        p._num = 3;
        p._effect = Animated("lightning", "lightning", go).transform;
        return go;
    }

    /// <summary>Prop20 (Bandit, "Gold +500~1,500") and Prop22 (Octopus, "Gold +1,500~3,000": pays, jumps
    /// away): five payouts of the three reels' number (z_number), each of minGold to maxGold.</summary>
    static GameObject Slot<T>(string name, int minGold, int maxGold) where T : Prop20
    {
        GameObject go = Eaten(Root(name));
        if (typeof(T) == typeof(Prop22)) Circle(go); else Box(go, 2f * R, 2f * R);   // a round octopus, a square bandit
        T p = go.AddComponent<T>();
        p._color = new Color(1f, 0.85f, 0.3f);
        p._father = go;
        p._ani = go.GetComponent<Animator>();
        p._mouth = Go("mouth", go, 0f, -0.5f).transform;
        p._spriteRenderer = new SpriteRenderer[]
        {
            go.transform.GetChild(0).GetComponent<SpriteRenderer>(),
            Sprite("handle", go, 0.4f, 0f)
        };
        GameObject reels = Go("reels", go, 0f, 0.3f);
        z_number z = reels.AddComponent<z_number>();
        z._minGold = minGold;
        z._maxGold = maxGold;
        z._reels = new UnityEngine.UI.Text[3];
        for (int i = 0; i < 3; i++)
        {
            z._reels[i] = Text("reel" + i, reels, "0");
            z._reels[i].transform.localPosition = new Vector3(0.25f * (1 - i), 0f, 0f);
        }
        return go;
    }

    /// <summary>Prop21 (Aerocraft): lock and the aerocraft.</summary>
    static GameObject Aerocraft(string name, GameObject head)
    {
        GameObject go = RoundProp(name);
        go.AddComponent<Prop21>()._eyeRs = head.transform;
        return go;
    }

    /// <summary>Prop23 (BlueArrow): lays the arrow wall (Resources z_prop23_blueArrow).</summary>
    static GameObject BlueArrowProp(string name)
    {
        GameObject go = RoundProp(name);
        go.AddComponent<Prop23>();
        Clip(go, "zoomin", 0.5f, "PlayOther");
        return go;
    }

    /// <summary>z_prop23_blueArrow: arrows (Prop23_trigger) round the board that turn the snake along
    /// the edge, clockwise: left side up (2), top right (0), right side down (3), bottom left (1).</summary>
    static GameObject BlueArrows(string name)
    {
        GameObject root = Go(name);
        int[] dirs = { 2, 0, 3, 1 };
        EdgeRing(root, "arrow", (go, side) => go.AddComponent<Prop23_trigger>()._dir = dirs[side]);
        return root;
    }

    /// <summary>Prop24 (Egg): hops round; eaten, on "Event_Die" it leaves eight coins of 300.</summary>
    static GameObject Egg(string name, GameObject coin)
    {
        GameObject go = RoundProp(name);
        Prop24 p = go.AddComponent<Prop24>();
        p._ob = go.transform;
        p._sub = go.transform.GetChild(0).gameObject;
        p._rs = coin;
        Clip(go, "die", 0.5f, "Event_Die");
        return go;
    }

    /// <summary>Prop26 (Mummy): three pushes, then five aliens (scale 0.8: eight pieces of 300 each).</summary>
    static GameObject Mummy(string name, GameObject alien)
    {
        GameObject go = RoundProp(name);
        Prop26 p = go.AddComponent<Prop26>();
        p._ob = go;
        p._mouth = Go("mouth", go, 0f, 0.5f).transform;
        p._alien = alien;
        p._alienTex = Art("alien");
        Clip(go, null, 2f, "Audio_Idle", null, 2f);
        Clip(go, "die", 0.5f, "Event_Die");
        return go;
    }

    /// <summary>Prop29 (Catalyzer): the big head and the lock; the script removes its parent.</summary>
    static GameObject Catalyzer(string name, GameObject trigger)
    {
        GameObject root = Go(name);
        GameObject b = Eaten(Animated("bottle", "bottle", root));
        Circle(b);
        b.AddComponent<Prop29>()._propTrigger = trigger.transform;
        Clip(b, "end", 0.5f, "Event_Destroy", 0);                   // the bottle goes, its parent with it
        return root;
    }

    /// <summary>Prop30 (UFO): on StartMove flies, on GiveOut drops a halo of coins, five times.</summary>
    static GameObject Ufo(string name, GameObject halo)
    {
        GameObject go = RoundProp(name);
        Prop30 p = go.AddComponent<Prop30>();
        p._ob = halo;
        p._point = Go("point", go, 0f, -0.5f).transform;
        Clip(go, "start", 0.5f, "StartMove");                      // it flies (as many seconds as units)
        Clip(go, "halo", 0.5f, "GiveOut");                         // drops a ring and flies again
        Clip(go, "halo", 1f, "StartMove");
        Clip(go, "end", 0.5f, "End");
        return go;
    }

    /// <summary>Prop31 (LaserGun): calls the laser gun.</summary>
    static GameObject LaserGunProp(string name, GameObject gun)
    {
        GameObject go = RoundProp(name);
        go.AddComponent<Prop31>()._laserGun = gun;
        Clip(go, "end", 0.5f, "Event_Destroy", 0);
        return go;
    }
    #endregion
}
