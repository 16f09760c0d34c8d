// Host: the assets that the code loads through Resources (what the Unity project kept under
// Resources/): the snake set, the 32 hero heads and bodies, the score popup, the effects; the prop
// prefabs come from Props.RegisterAll(). Art (sprites, clips) is the stand-in's blank placeholder.
using UnityEngine;

public static class Assets
{
    #region paths (SnakeDatas and PopupScoreManage choose them; the props' scripts name the effects)
    public const string SnakeSets = "Prefabs/Snake/SnakeSets";
    public const string HeadFolder = "Prefabs/Snake/Heads";
    public const string BodyFolder = "Prefabs/Snake/Bodys";
    public const string HeadPrefix = "head";
    public const string BodyPrefix = "body";
    public const string Popup = "Prefabs/UI/PopupScore";
    public const string EffXiaoshi = "Prefabs/Effects/eff_xiaoshi1";
    public const string EffBaozha = "Prefabs/Effects/eff_baozha4";
    public const string Flower = "Prefabs/Effects/Partical_flower";
    public const string ParticleGold = "Prefabs/Props/ParticleGold";
    public const int Heroes = 32;
    #endregion

    #region collider radii: parts sit one unit apart, and mid-turn the head is sqrt(0.5) from its
    // neighbour; head + body stay under that, so only a real self-collision touches.
    public const float HeadRadius = 0.3f;
    public const float TriggerRadius = 0.3f;
    public const float BodyRadius = 0.3f;
    #endregion

    public static void RegisterAll()
    {
        StandIn.Prefab(SnakeSets, SnakeSet);
        for (int i = 0; i < Heroes; i++)
        {
            int id = i;
            StandIn.Prefab(HeadFolder + "/" + HeadPrefix + id.ToString("00"), () => HeroHead(id));
            StandIn.Prefab(BodyFolder + "/" + BodyPrefix + id.ToString("00"), () => HeroBody(id));
        }
        StandIn.Prefab(Popup, PopupScore);
        StandIn.Prefab(EffXiaoshi, () => Effect<EffectsBase>("eff_xiaoshi1"));
        StandIn.Prefab(EffBaozha, () => Effect<Eff_ziPaoBoom>("eff_baozha4"));
        StandIn.Prefab(Flower, () => Particles("Partical_flower", 1.5f));
        StandIn.Prefab(ParticleGold, () => Particles("ParticleGold", 2f));

        Props.RegisterAll();
    }

    #region snake
    /// <summary>
    /// The snake set (SnakeInit.mInitSnakeSets reads it by index):
    /// 0 Head (Rigidbody2D kinematic, collider, PlayerHeadCollider):
    ///     0 Skin (the hero head goes under it; PlayerHeadCollider/Prop29 scale it): 0 Ring;
    ///     1 HeadTrigger (tag PlayerHeadTrigger: what the props answer);
    /// 1 BodyGroup (the bodies PlayerManage.mAddBody adds);
    /// 2 Bodies: three holders one unit apart behind the head (a hero body goes under each);
    /// 3 PointerSets: four sets (up, down, left, right) of three arrows (straight, two corners).
    /// </summary>
    static GameObject SnakeSet()
    {
        GameObject root = Build.Go("SnakeSets");

        GameObject head = Build.Go("Head", root.transform);
        head.tag = "Player";
        Rigidbody2D rb = head.AddComponent<Rigidbody2D>();
        rb.isKinematic = true;
        rb.gravityScale = 0f;
        head.AddComponent<CircleCollider2D>().radius = HeadRadius;
        head.AddComponent<PlayerHeadCollider>();
        GameObject skin = Build.Go("Skin", head.transform);
        Build.Go<SpriteRenderer>("Ring", skin.transform);
        GameObject trigger = Build.Go("HeadTrigger", head.transform);
        trigger.tag = "PlayerHeadTrigger";
        trigger.AddComponent<CircleCollider2D>().radius = TriggerRadius;

        Build.Go("BodyGroup", root.transform);

        GameObject bodies = Build.Go("Bodies", root.transform);
        for (int i = 0; i < 3; i++)
            Build.Go("Body" + i, bodies.transform).transform.localPosition = new Vector3(-(i + 1), 0f, 0f);

        GameObject pointers = Build.Go("PointerSets", root.transform);
        string[] sets = { "Up", "Down", "Left", "Right" };
        string[][] arrows = {
            new[] { "ArrowU", "CornerUL", "CornerUR" },
            new[] { "ArrowD", "CornerDL", "CornerDR" },
            new[] { "ArrowL", "CornerLU", "CornerLD" },
            new[] { "ArrowR", "CornerRU", "CornerRD" },
        };
        for (int i = 0; i < 4; i++)
        {
            GameObject set = Build.Go(sets[i], pointers.transform);
            foreach (string a in arrows[i])
                Build.Go<SpriteRenderer>(a, set.transform);
        }
        return root;
    }

    /// <summary>A hero's head skin: its sprite, the pendant that pulses red, the inside glow.</summary>
    static GameObject HeroHead(int id)
    {
        GameObject head = Build.Go(HeadPrefix + id.ToString("00"));
        head.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Hero/head" + id.ToString("00"));
        GameObject pendant = Build.Go("Pendant", head.transform);
        pendant.AddComponent<SpriteRenderer>();
        pendant.AddComponent<HeadPendant>()._head = head.transform;
        GameObject inside = Build.Go("Inside", head.transform);
        inside.AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        inside.AddComponent<InsideEffect>();
        return head;
    }

    /// <summary>A hero's body part: sprite and a small collider tagged PlayerBody.</summary>
    static GameObject HeroBody(int id)
    {
        GameObject body = Build.Go(BodyPrefix + id.ToString("00"));
        body.tag = "PlayerBody";
        body.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Hero/body" + id.ToString("00"));
        body.AddComponent<CircleCollider2D>().radius = BodyRadius;
        return body;
    }
    #endregion

    #region popup and effects
    static GameObject PopupScore()
    {
        GameObject popup = Build.Go("PopupScore");
        Build.Text("Text", popup.transform, "+0");
        return popup;
    }

    /// <summary>An effect the props play (EffectsBase: SetScale, SetColor, PlayAnimation).</summary>
    static GameObject Effect<T>(string name) where T : Component
    {
        GameObject eff = Build.Go(name);
        eff.AddComponent<SpriteRenderer>();
        eff.AddComponent<Animator>();
        eff.AddComponent<T>();
        return eff;
    }

    /// <summary>A particle burst that removes itself (Partical_destroy) after seconds.</summary>
    static GameObject Particles(string name, float seconds)
    {
        GameObject p = Build.Go(name);
        p.AddComponent<SpriteRenderer>();
        Partical_destroy d = p.AddComponent<Partical_destroy>();
        d._ob = p;
        d._delayTime = seconds;
        return p;
    }
    #endregion
}
