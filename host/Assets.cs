// Host: the assets that the code loads through Resources (what the Unity project kept under
// Resources/): the snake set, the 32 hero heads and bodies, the score popup, the effects; the prop
// prefabs come from Props.RegisterAll(). Art (sprites, clips) is the stand-in's blank placeholder.
using UnityEngine;

public static class Assets
{
    /// <summary>The snake's collider radius (head, its trigger, bodies): parts sit one unit apart, and mid-turn
    /// the head is sqrt(0.5) from its neighbour; two radii stay under that, so only a real self-collision touches.</summary>
    const float PartRadius = 0.3f;

    /// <summary>At the paths SnakeDatas and PopupScoreManage choose and the props' scripts name.</summary>
    public static void RegisterAll()
    {
        StandIn.Prefab("Prefabs/Snake/SnakeSets", SnakeSet);
        for (int i = 0; i < 32; i++)
        {
            string id = i.ToString("00");
            StandIn.Prefab("Prefabs/Snake/Heads/head" + id, () => HeroHead(id));
            StandIn.Prefab("Prefabs/Snake/Bodys/body" + id, () => HeroBody(id));
        }
        StandIn.Prefab("Prefabs/UI/PopupScore", PopupScore);
        StandIn.Prefab("Prefabs/Effects/eff_xiaoshi1", () => Props.Effect<EffectsBase>("eff_xiaoshi1"));
        StandIn.Prefab("Prefabs/Effects/eff_baozha4", () => Props.Effect<Eff_ziPaoBoom>("eff_baozha4"));
        StandIn.Prefab("Prefabs/Effects/Partical_flower", () => Particles("Partical_flower", 1.5f));
        StandIn.Prefab("Prefabs/Props/ParticleGold", () => Particles("ParticleGold", 2f));

        Props.RegisterAll();
    }

    #region snake
    /// <summary>
    /// The snake set (SnakeInit.mInitSnakeSets reads it by index):
    /// 0 Head (Rigidbody2D kinematic, collider, PlayerHeadCollider):
    ///     0 Skin (the hero head goes under it; PlayerHeadCollider/Prop29 scale it): 0 Ring;
    ///     1 HeadTrigger (tag PlayerHeadTrigger: what the props answer; its own kinematic body, so that a bite
    ///       reaches PlayerHeadCollider once, through the head's collider);
    /// 1 BodyGroup (the bodies PlayerManage.mAddBody adds);
    /// 2 Bodies: three holders one unit apart behind the head (a hero body goes under each);
    /// 3 PointerSets: four sets (up, down, left, right) of three arrows (straight, two corners).
    /// </summary>
    static GameObject SnakeSet()
    {
        GameObject root = Build.Go("SnakeSets");

        GameObject head = Build.Go("Head", root);
        head.tag = "Player";
        Build.Kinematic(head);
        head.AddComponent<CircleCollider2D>().radius = PartRadius;
        head.AddComponent<PlayerHeadCollider>();
        Build.Go<SpriteRenderer>("Ring", Build.Go("Skin", head));
        GameObject trigger = Build.Go("HeadTrigger", head);
        trigger.tag = "PlayerHeadTrigger";
        trigger.AddComponent<CircleCollider2D>().radius = PartRadius;
        Build.Kinematic(trigger);

        Build.Go("BodyGroup", root);

        GameObject bodies = Build.Go("Bodies", root);
        for (int i = 0; i < 3; i++) Build.Go("Body" + i, bodies, -(i + 1));

        GameObject pointers = Build.Go("PointerSets", root);
        string[] sets = { "Up", "Down", "Left", "Right" };
        string[][] arrows = {
            new[] { "ArrowU", "CornerUL", "CornerUR" },
            new[] { "ArrowD", "CornerDL", "CornerDR" },
            new[] { "ArrowL", "CornerLU", "CornerLD" },
            new[] { "ArrowR", "CornerRU", "CornerRD" },
        };
        for (int i = 0; i < 4; i++)
        {
            GameObject set = Build.Go(sets[i], pointers);
            foreach (string a in arrows[i]) Build.Go<SpriteRenderer>(a, set);
        }
        return root;
    }

    /// <summary>A hero's head skin: its sprite, the pendant that pulses red, the inside glow.</summary>
    static GameObject HeroHead(string id)
    {
        GameObject head = Build.Go("head" + id);
        head.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Hero/head" + id);
        GameObject pendant = Build.Go("Pendant", head);
        pendant.AddComponent<SpriteRenderer>();
        pendant.AddComponent<HeadPendant>()._head = head.transform;
        GameObject inside = Build.Go("Inside", head);
        inside.AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        inside.AddComponent<InsideEffect>();
        return head;
    }

    /// <summary>A hero's body part: sprite and a small collider tagged PlayerBody.</summary>
    static GameObject HeroBody(string id)
    {
        GameObject body = Build.Go("body" + id);
        body.tag = "PlayerBody";
        body.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Hero/body" + id);
        body.AddComponent<CircleCollider2D>().radius = PartRadius;
        return body;
    }
    #endregion

    #region popup and particles
    static GameObject PopupScore()
    {
        GameObject popup = Build.Go("PopupScore");
        Build.Text("Text", popup, "+0");
        return popup;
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
