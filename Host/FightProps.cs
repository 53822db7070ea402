using UnityEngine;

/// <summary>
/// The fight's props and treasures of the ManagerVarsContainer asset, and the trap prefabs a room holds ("Trap/…").
/// </summary>
public static class FightProps
{
    public static void Fill(ManagerVars vars)
    {
        // Prop 0..2 金币 (they drop 2..5 at a time), 3 a plain drop
        for (int i = 0; i < 3; i++)
            vars.Prop.Add(Build.Prefab("Prop/Gold" + i, go =>
            {
                go.AddComponent<Rigidbody2D>();
                Build.Obj("coll", go.transform, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
                go.AddComponent<SpriteRenderer>();
                go.AddComponent<GoldMove>();
            }));
        vars.Prop.Add(Build.Prefab("Prop/Prop3", go =>
        {
            go.AddComponent<Rigidbody2D>();
            go.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
            go.AddComponent<SpriteRenderer>();
        }));
        // Treasure n as TreasureUI tells them; 3 幸运星手链 and 6 弹幕盒子 have their scripts, the others keep only their cooldown
        float[] cds = { 30, 35, 12, 30, 35, 90, 90 };
        for (int n = 0; n < cds.Length; n++)
        {
            int i = n;
            vars.Treasure.Add(Build.Prefab("Treasure/Treasure" + i, go =>
            {
                if (i == 3)
                {
                    // the shield: layer 14 stops enemy balls
                    go.layer = 14;
                    go.AddComponent<BoxCollider2D>().size = new Vector2(3, 3);
                    go.GetComponent<BoxCollider2D>().isTrigger = true;
                    go.AddComponent<Bracelet>();
                }
                else if (i == 6)
                {
                    Build.Obj("sprite", go.transform, typeof(SpriteRenderer)).transform.localPosition = new Vector3(0, 1, 0);
                    go.AddComponent<Box>();
                }
                else go.AddComponent<TreasureFather>().cd = cds[i];
            }));
        }
    }

    /// <summary>
    /// The traps a room holds, right of the fight (the hero meets them walking right): 能量 drain, a totem
    /// hung over the floor that the hero's attack (layer 12) drops, the wind, the electric gate where the wind lands him.
    /// </summary>
    public static void Traps(Transform room)
    {
        Trap<DeleteBlue>(room, 8, 1, 1, 2).deleteBlue = 30;
        GameObject totem = Build.Obj("Totem", room, typeof(Rigidbody2D), typeof(CircleCollider2D));
        totem.transform.localPosition = new Vector3(11, 2.1f, 0);
        totem.GetComponent<Rigidbody2D>().gravityScale = 0;
        totem.GetComponent<CircleCollider2D>().radius = 0.5f;
        totem.GetComponent<CircleCollider2D>().isTrigger = true;
        totem.AddComponent<Totem>().au = new AudioClip { name = "totem" };
        Trap<Wind>(room, 14, 3, 2, 6);
        Trap<Dian>(room, 26, 2, 1, 4).au = new AudioClip { name = "dian" };
    }

    static T Trap<T>(Transform room, float x, float y, float w, float h) where T : MonoBehaviour
    {
        GameObject obj = Build.Obj(typeof(T).Name, room, typeof(BoxCollider2D));
        obj.transform.localPosition = new Vector3(x, y, 0);
        obj.GetComponent<BoxCollider2D>().size = new Vector2(w, h);
        obj.GetComponent<BoxCollider2D>().isTrigger = true;
        return obj.AddComponent<T>();
    }
}
