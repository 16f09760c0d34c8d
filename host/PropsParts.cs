// Host: the parts of the props' prefabs (what the props load or instantiate: the arc emitter, coins,
// balloon, frogs, chuzzles, sponges and arrows, floors, eye, light wave, aerocraft, aliens, big head,
// halo, laser gun); registered by Props.RegisterAll (Props.cs), which holds the helpers used here.
using System;
using UnityEngine;

public static partial class Props
{
    #region Builders: parts
    /// <summary>PropEmitter's arc: Prefabs/Props/PropParaCurve (PropEmitter + the flying sprite).</summary>
    static GameObject ParaCurve()
    {
        GameObject go = Go("PropParaCurve");
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<PropEmitter>();
        return go;
    }

    /// <summary>A coin (Prop00): root with the collider (Prop17_lightwave and Prop21_head look for
    /// "prop00(Clone)"), its picture as child 0 (Prop21_head swaps that sprite).</summary>
    static GameObject Coin(string name, int gold)
    {
        GameObject go = Eaten(Root(name));
        Circle(go);
        go.AddComponent<Prop00>()._increaseGoldNumber = gold;
        return go;
    }

    /// <summary>prop01's "balloon": SafeLock runs on Prop09 (the lock) with no balloon, so what it
    /// puts on the head is an empty marker that removes itself at once (Partical_destroy, delay 0).</summary>
    static GameObject LockMark()
    {
        GameObject go = Go("z_prop01_lock");
        Partical_destroy d = go.AddComponent<Partical_destroy>();
        d._ob = go;
        d._delayTime = 0f;
        return go;
    }

    /// <summary>Prop05_balloon: put on the head by Prop05/Prop09; it stands in for the head's trigger
    /// (which it switches off) with three times its reach: "Range +200%".</summary>
    static GameObject Balloon()
    {
        GameObject go = Go("z_prop05_balloon");
        go.tag = HeadTag;
        go.AddComponent<Animator>();
        go.AddComponent<SpriteRenderer>().sprite = Art("balloon");
        Circle(go, 3f * R);
        OwnBody(go);
        go.AddComponent<Prop05_balloon>()._maxTime = 20f;
        return go;
    }

    /// <summary>A frog: root (what the lists hold) with the jumping, eatable frog as its child
    /// (Prop06_frogJump moves its local y; Prop06_frogTrigger removes transform.parent). The jar's
    /// frogs pay 40; prop04 (Frog, "Gold +100, Scores +1") has no script of its own: it is the same
    /// frog (Prop06_frogJump + Prop06_frogTrigger, the scripts whose effect is a frog's) paying 100.</summary>
    static GameObject Frog(string name, int gold)
    {
        GameObject root = Go(name);
        GameObject frog = Eaten(Go("frog", root));
        Animator ani = frog.AddComponent<Animator>();
        frog.AddComponent<SpriteRenderer>().sprite = Art("frog");
        Circle(frog);
        Prop06_frogJump jump = frog.AddComponent<Prop06_frogJump>();
        jump._ani = ani;
        Prop06_frogTrigger t = frog.AddComponent<Prop06_frogTrigger>();
        t._increaseGoldNumber = gold;
        t._increaseScore = 1;
        t._increaseBody = 1;
        return root;
    }

    /// <summary>Prop10's chuzzle: root (turned by PropEmitter) and the crawling Prop10_trigger child.</summary>
    static GameObject Chuzzle()
    {
        GameObject root = Go("z_prop10_chuzzle");
        ChuzzleBody(root).AddComponent<Prop10_trigger>();
        return root;
    }

    /// <summary>The crawling chuzzle child (Prop08's and Prop10's): animator, sprite, collider.</summary>
    static GameObject ChuzzleBody(GameObject root)
    {
        GameObject c = Eaten(Go("chuzzle", root));
        c.AddComponent<Animator>();
        c.AddComponent<SpriteRenderer>().sprite = Art("chuzzle");
        Circle(c);
        return c;
    }

    /// <summary>Prop11's "protective wall": sponges (Prop11_trigger: slows the snake) round the board.</summary>
    static GameObject Sponges()
    {
        GameObject root = Go("z_prop11_sponge");
        EdgeRing(root, "sponge", (go, side) =>
        {
            go.AddComponent<Prop11_trigger>()._destroyTime = 30f;
        });
        return root;
    }

    /// <summary>The four sides of the ring at ±Edge: 0 left, 1 top, 2 right, 3 bottom.</summary>
    static void EdgeRing(GameObject root, string name, Action<GameObject, int> add)
    {
        float len = 2f * Edge + 0.4f;
        float[,] place = { { -Edge, 0f }, { 0f, Edge }, { Edge, 0f }, { 0f, -Edge } };
        for (int side = 0; side < 4; side++)
        {
            GameObject go = Go(name + side, root, place[side, 0], place[side, 1]);
            go.AddComponent<Animator>();
            go.AddComponent<SpriteRenderer>().sprite = Art(name);
            if (side % 2 == 0) Box(go, 0.4f, len); else Box(go, len, 0.4f);
            add(go, side);
        }
    }

    /// <summary>The cups' sparkle (Prop12._effect): an EffectsBase with its Animator ("Do").</summary>
    static GameObject CupEffect()
    {
        return Effect("z_prop12_effect", true);
    }

    /// <summary>A plain effect: sprite and Animator (triggers "Do"), EffectsBase when asked.</summary>
    static GameObject Effect(string name, bool effectsBase = false)
    {
        GameObject go = Go(name);
        go.AddComponent<SpriteRenderer>().sprite = Art(name);
        go.AddComponent<Animator>();
        if (effectsBase) go.AddComponent<EffectsBase>();
        return go;
    }

    /// <summary>Prop13's lollipop floor (Prop13_gridFloor): "Automatic: lasts for 40s".</summary>
    static GameObject Floor13()
    {
        GameObject go = Go("z_prop13_gridFloor");
        go.AddComponent<Animator>();
        go.AddComponent<SpriteRenderer>().sprite = Art("gridFloor13");
        go.AddComponent<Prop13_gridFloor>()._DelayTime = 40f;
        return go;
    }

    /// <summary>The violet floor (Prop25_gridFloor): "Automatic: lasts for 40s".</summary>
    static GameObject Floor25()
    {
        GameObject go = Go("z_prop25_gridFloor");
        go.AddComponent<Animator>();
        go.AddComponent<SpriteRenderer>().sprite = Art("gridFloor25");
        go.AddComponent<Prop25_gridFloor>()._DelayTime = 40f;
        return go;
    }

    /// <summary>What the bat hat's light wave turns a coin into (Prop17_pop).</summary>
    static GameObject Pop()
    {
        GameObject go = Eaten(Root("z_prop17_pop"));
        Circle(go);
        go.AddComponent<Prop17_pop>();
        return go;
    }

    /// <summary>The bat hat's light wave (Prop17_lightwave): reach "Range +350%" of a prop's.</summary>
    static GameObject LightWave(GameObject pop)
    {
        GameObject go = Go("z_prop17_lightwave");
        go.AddComponent<Animator>();
        go.AddComponent<SpriteRenderer>().sprite = Art("lightwave");
        Circle(go, 3.5f * R);
        go.AddComponent<Prop17_lightwave>()._rs = pop;
        return go;
    }

    /// <summary>The bat hat's eye (Prop17_eye): follows the head for 20 s with its light wave.</summary>
    static GameObject Eye(GameObject wave)
    {
        GameObject go = Go("z_prop17_eye");
        go.AddComponent<Animator>();
        go.AddComponent<SpriteRenderer>().sprite = Art("eye");
        Prop17_eye e = go.AddComponent<Prop17_eye>();
        e._rs = wave.transform;
        e._delayTime = 20f;
        return go;
    }

    /// <summary>The aerocraft (Prop21_head): follows the head for 20 s, shoots coins in reach
    /// ("Range +400%"), each then worth five times ("Gold 5X").</summary>
    static GameObject AeroHead(GameObject line, GameObject boom)
    {
        GameObject go = Go("z_prop21_head");
        go.AddComponent<Animator>();
        go.AddComponent<SpriteRenderer>().sprite = Art("aerocraft");
        Circle(go, 4f * R);
        GameObject gun = Go("gun", go, 0f, -0.5f);
        Prop21_head h = go.AddComponent<Prop21_head>();
        h._delayTime = 20f;
        h._offset = new Vector3(0f, -1f, 0f);
        h._orginPoint = gun.transform;
        h._rsLine = line;
        h._rsBoom = boom;
        h._sprite = Art("coin_x5");
        return go;
    }

    /// <summary>An alien (Prop28): splits in two while its scale is 0.5 or more, else pays 300.</summary>
    static GameObject Alien(string name, float scale)
    {
        GameObject go = Eaten(Root(name));
        go.transform.localScale = new Vector3(scale, scale, 1f);
        Circle(go);
        go.AddComponent<Prop28>()._speed = 1f;
        return go;
    }

    /// <summary>The catalyzer's big head (Prop29_trigger), put on the head: a head trigger that grows
    /// with the head to six times ("Range +400%").</summary>
    static GameObject BigHead()
    {
        GameObject go = Go("z_prop29_trigger");
        go.tag = HeadTag;
        Circle(go, R);
        OwnBody(go);
        Prop29_trigger t = go.AddComponent<Prop29_trigger>();
        t._maxCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
        t._speed = 5f;
        return go;
    }

    /// <summary>What the UFO gives out (Prop30_halo): a ring of 16 coins of 300 each
    /// (five drops: "Gold +24,000, Scores +80").</summary>
    static GameObject Halo()
    {
        GameObject root = Go("z_prop30_halo");
        root.AddComponent<Prop30_halo>();
        int n = 0;
        for (int x = -2; x <= 2; x++)
            for (int y = -2; y <= 2; y++)
            {
                if (Mathf.Abs(x) != 2 && Mathf.Abs(y) != 2) continue;
                GameObject c = Coin("coin" + (n++).ToString("00"), 300);
                c.transform.SetParent(root.transform, false);
                c.transform.localPosition = new Vector3(x, y, 0f);
            }
        return root;
    }

    /// <summary>The laser gun (Prop31_laserGun): from the top of the board it burns the body away
    /// from the tail (StartLaser), leaving the head and three parts.</summary>
    static GameObject LaserGun()
    {
        GameObject root = Go("z_prop31_laserGun");
        root.transform.position = new Vector3(0f, Edge - 1f, 0f);
        root.AddComponent<Animator>();
        GameObject head = Go("head", root);
        head.AddComponent<SpriteRenderer>().sprite = Art("laserGun");
        Prop31_laserGun g = root.AddComponent<Prop31_laserGun>();
        g.head = head.transform;
        g._startPoint = Sprite("startPoint", head, 1f, 0f).transform;
        g._endPoint = Sprite("endPoint", root).transform;
        g._line = Sprite("line", head, 1.5f, 0f).transform;
        g._glow = Sprite("glow", head, 1f, 0f).transform;
        return root;
    }
    #endregion
}
