// Host: the parts of the props' prefabs (what the props load or instantiate: the arc emitter, coins,
// balloon, frogs, chuzzles, sponges and arrows, floors, eye, light wave, aerocraft, aliens, big head,
// halo, laser gun); registered by Props.RegisterAll (Props.cs), which holds the helpers used here.
using System;
using UnityEngine;
using static Build;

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
        GameObject go = RoundProp(name);
        go.AddComponent<Prop00>()._increaseGoldNumber = gold;
        return go;
    }

    /// <summary>prop01's "balloon": SafeLock runs on Prop09 (the lock) with no balloon, so what it
    /// puts on the head is an empty marker that removes itself at once (Partical_destroy, delay 0).</summary>
    static GameObject LockMark(string name)
    {
        GameObject go = Go(name);
        Partical_destroy d = go.AddComponent<Partical_destroy>();
        d._ob = go;
        d._delayTime = 0f;
        return go;
    }

    /// <summary>Prop05_balloon: put on the head by Prop05/Prop09; it stands in for the head's trigger
    /// (which it switches off) with three times its reach: "Range +200%".</summary>
    static GameObject Balloon(string name)
    {
        GameObject go = Animated(name, "balloon");
        go.tag = "PlayerHeadTrigger";
        Circle(go, 3f * R);
        Kinematic(go);
        go.AddComponent<Prop05_balloon>();
        Clip(go, "die", 0.5f, "Event_Destroy");
        return go;
    }

    /// <summary>A frog: root (what the lists hold) with the jumping, eatable frog as its child
    /// (Prop06_frogJump moves its local y; Prop06_frogTrigger takes transform.parent off the
    /// generator's list, it does not destroy it). The jar's frogs pay 40; prop04 (Frog, "Gold +100,
    /// Scores +1") has no script of its own: it is the same frog (Prop06_frogJump +
    /// Prop06_frogTrigger, the scripts whose effect is a frog's) paying 100.</summary>
    static GameObject Frog(string name, int gold)
    {
        GameObject root = Go(name);
        GameObject frog = Eaten(Animated("frog", "frog", root));
        Circle(frog);
        frog.AddComponent<Prop06_frogJump>()._ani = frog.GetComponent<Animator>();
        frog.AddComponent<Prop06_frogTrigger>()._increaseGoldNumber = gold;
        Clip(frog, "die", 0.5f, "Event_Destroy", 0);
        return root;
    }

    /// <summary>A chuzzle: root (what the lists hold, turned by PropEmitter) and the crawling, eatable chuzzle
    /// as its child, with the script that removes its parent: Prop08 (the Chuzzle prop, crawling a widening
    /// square round the middle of the board) or Prop10_trigger (the fluffy ball's).</summary>
    static GameObject Chuzzle<T>(string name) where T : Component
    {
        GameObject root = Go(name);
        GameObject c = Eaten(Animated("chuzzle", "chuzzle", root));
        Circle(c);
        c.AddComponent<T>();
        return root;
    }

    /// <summary>Prop11's "protective wall": sponges (Prop11_trigger: slows the snake) round the board.</summary>
    static GameObject Sponges(string name)
    {
        GameObject root = Go(name);
        EdgeRing(root, "sponge", (go, side) => go.AddComponent<Prop11_trigger>());
        return root;
    }

    /// <summary>The four sides of the ring at ±Edge: 0 left, 1 top, 2 right, 3 bottom.</summary>
    static void EdgeRing(GameObject root, string name, Action<GameObject, int> add)
    {
        float len = 2f * Edge + 0.4f;
        float[,] place = { { -Edge, 0f }, { 0f, Edge }, { Edge, 0f }, { 0f, -Edge } };
        for (int side = 0; side < 4; side++)
        {
            GameObject go = Animated(name + side, name, root, place[side, 0], place[side, 1]);
            if (side % 2 == 0) Box(go, 0.4f, len); else Box(go, len, 0.4f);
            add(go, side);
        }
    }

    /// <summary>Prop13's lollipop floor (Prop13_gridFloor): "Automatic: lasts for 40s".</summary>
    static GameObject Floor13(string name)
    {
        GameObject go = Animated(name, "gridFloor13");
        go.AddComponent<Prop13_gridFloor>()._DelayTime = 40f;
        return go;
    }

    /// <summary>The violet floor (Prop25_gridFloor): "Automatic: lasts for 40s".</summary>
    static GameObject Floor25(string name)
    {
        GameObject go = Animated(name, "gridFloor25");
        go.AddComponent<Prop25_gridFloor>()._DelayTime = 40f;
        return go;
    }

    /// <summary>What the bat hat's light wave turns a coin into (Prop17_pop).</summary>
    static GameObject Pop(string name)
    {
        GameObject go = RoundProp(name);
        go.AddComponent<Prop17_pop>();
        Clip(go, "state", 0.5f, "Event_Destroy", 0);
        return go;
    }

    /// <summary>The bat hat's light wave (Prop17_lightwave): reach "Range +350%" of a prop's.</summary>
    static GameObject LightWave(string name, GameObject pop)
    {
        GameObject go = Animated(name, "lightwave");
        Circle(go, 3.5f * R);
        go.AddComponent<Prop17_lightwave>()._rs = pop;
        Clip(go, "Do", 0f, "SetPosition", null, 1f);                // each wave starts on the eye
        return go;
    }

    /// <summary>The bat hat's eye (Prop17_eye): follows the head for 20 s with its light wave.</summary>
    static GameObject Eye(string name, GameObject wave)
    {
        GameObject go = Animated(name, "eye");
        go.AddComponent<Prop17_eye>()._rs = wave.transform;
        return go;
    }

    /// <summary>The aerocraft (Prop21_head): follows the head for 20 s, shoots coins in reach
    /// ("Range +400%"), each then worth five times ("Gold 5X").</summary>
    static GameObject AeroHead(string name, GameObject line, GameObject boom)
    {
        GameObject go = Animated(name, "aerocraft");
        Circle(go, 4f * R);
        GameObject gun = Go("gun", go, 0f, -0.5f);
        Prop21_head h = go.AddComponent<Prop21_head>();
        h._orginPoint = gun.transform;
        h._rsLine = line;
        h._rsBoom = boom;
        h._sprite = Art("coin_x5");
        return go;
    }

    /// <summary>An alien (Prop28): splits in two while its scale is 0.5 or more, else pays 300.</summary>
    static GameObject Alien(string name, float scale)
    {
        GameObject go = RoundProp(name);
        go.transform.localScale = new Vector3(scale, scale, 1f);
        go.AddComponent<Prop28>();
        Clip(go, null, 0.5f, "StartMove");
        Clip(go, null, 2f, "Audio_Idle", null, 2f);
        Clip(go, "end", 0.3f, "Event_Deleted");
        return go;
    }

    /// <summary>The catalyzer's big head (Prop29_trigger), put on the head: a head trigger that grows
    /// with the head to six times ("Range +400%").</summary>
    static GameObject BigHead(string name)
    {
        GameObject go = Go(name);
        go.tag = "PlayerHeadTrigger";
        Circle(go);
        Kinematic(go);
        go.AddComponent<Prop29_trigger>()._maxCurve = Curve(0f, 0f, 1f, 1f);
        return go;
    }

    /// <summary>What the UFO gives out (Prop30_halo): a ring of 16 coins of 300 each
    /// (five drops: "Gold +24,000, Scores +80").</summary>
    static GameObject Halo(string name)
    {
        GameObject root = Go(name);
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
    static GameObject LaserGun(string name)
    {
        GameObject root = Go(name);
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
        Clip(root, null, 0.5f, "ShowLaser");                         // it aims, then fires
        Clip(root, null, 1f, "StartLaser");
        Clip(root, "end", 0.5f, "OnDestroy");                        // then it goes
        return root;
    }
    #endregion
}
