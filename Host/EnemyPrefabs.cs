using System;
using System.Collections.Generic;
using DragonBones;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The prefabs "Enemy/{id}" of the nine enemies, six bosses and two NPCs (ids and names as in enemysData),
/// their balls ("Ball/…") and the effects the code loads ("Particel/…"), as the editor holds them.
/// </summary>
public static class EnemyPrefabs
{
    /// <summary>The hero's layer (the enemies' killLayer), the enemies' own layer.</summary>
    public const int HeroLayer = 9, EnemyLayer = 10;

    public static void Register()
    {
        // effects loaded by path
        foreach (string e in new[] { "Target", "Poisonous", "Dianji" })
            Build.Prefab("Particel/" + e, go => go.AddComponent<SpriteRenderer>());
        // over the head
        Build.Prefab("Particel/Dizzy", go => go.AddComponent<SpriteRenderer>()).transform.localPosition = new Vector3(0, 1.2f, 0);
        Build.Prefab("Particel/SliderHp", go =>
        {
            go.transform.localPosition = new Vector3(0, 1.4f, 0);
            go.AddComponent<Canvas>();
            Build.Ui("Slider", go.transform, 0, 0, 100, 10, typeof(Slider), typeof(SliderHp));
        });
        Build.Prefab("Particel/Boom", go =>
        {
            go.AddComponent<CircleCollider2D>().radius = 1.5f;
            go.GetComponent<CircleCollider2D>().isTrigger = true;
            go.AddComponent<Boom>().boom = Resources.Load<AudioClip>("Audio/boom");
        });

        // balls: a sprite and a trigger, some a body
        GameObject beer = Ball<BeerBall>("BeerBall", 0.6f);
        GameObject point = Ball<PointEnemyBall>("PointEnemyBall", 0.5f);
        GameObject thrown = Ball<RigibodyEnemyBall>("RigibodyEnemyBall", 0.5f, 1);
        GameObject poison = Ball<Poisonous>("Poisonous", 3);
        GameObject rain = Ball<Poisonous>("PoisonRain", 2);
        GameObject pepper = Ball<Pepper>("Pepper", 0.6f, 0);
        GameObject red = Ball<Redenvelopes>("Redenvelopes", 0.6f, 0.2f);
        GameObject pao = Ball<PaoPao>("PaoPao", 0.8f);
        for (int i = 0; i < 5; i++) pao.GetComponent<PaoPao>().image[i] = Resources.Load<Sprite>("Sprite/PaoPao" + i);
        GameObject shot = Ball<ShotgunEnemyBall>("ShotgunEnemyBall", 0.4f);
        GameObject mouse = Ball<SmollMouse>("SmollMouse", 0.6f);
        mouse.GetComponent<SmollMouse>().speed = 0.08f;
        mouse.GetComponent<SmollMouse>().partic = Build.Obj("partic", mouse.transform, typeof(SpriteRenderer));
        GameObject fire = Ball<QiyeFire>("QiyeFire", 1);

        // 1000..1008: walkers, jumpers (pepper, pumpkin), the flying ghost, throwers (beer, computer, ghost)
        Enemy<EnemyBeer>(1000, 6, (go, e) =>
        {
            e.point = Build.Obj("point", go.transform).transform;
            e.point.localPosition = new Vector3(0.5f, 0.5f, 0);
            e.enemyBall = beer;
        });
        Enemy<EnemyBoomPepper>(1001, 1.5f);
        Enemy<EnemyComputer>(1002, 5, (go, e) => e.enemyBall = thrown);
        Enemy<EnemyDumplings>(1003, 1.5f);
        Enemy<EnemyGhost>(1004, 1.5f, (go, e) =>
        {
            e.enemyBall = point;
            go.GetComponent<Rigidbody2D>().gravityScale = 0;
            go.GetComponents<BoxCollider2D>()[1].size = new Vector2(30, 16);
        });
        Enemy<EnemyPen>(1005, 2);
        Enemy<EnemyPillow>(1006, 1.5f);
        Enemy<EnemyPumpkin>(1007, 1.5f);
        Enemy<EnemyShoes>(1008, 1.5f);

        // 2000..2005 the bosses, 3000 七爷, 3001 丽萨
        Boss<BossLobster>(2000, new[] { poison, rain });
        Boss<BossMouse>(2001, new[] { mouse }, (go, b) => b.partic_attack = Child(go, "partic_attack", false));
        Boss<BossPepperKing>(2002, new[] { pepper, red });
        Boss<BossTiger>(2003, new GameObject[0], (go, b) =>
        {
            GameObject roar = Hitbox(go, "paoxiaoColl", new Vector2(6, 3));
            roar.transform.localPosition = new Vector3(2, 0, 0);
        });
        Boss<BossToothbrushKing>(2004, new[] { pao });
        Boss<BossVirusKing>(2005, new[] { shot });
        Boss<NPCqiye>(3000, new[] { fire }, (go, b) =>
        {
            b.point = Child(go, "point", true).transform;
            b.point.localPosition = new Vector3(-1, -0.5f, 0);
            b.AttackAC = new[] { Resources.Load<AudioClip>("Audio/qiye_attack1"), Resources.Load<AudioClip>("Audio/qiye_attack2") };
        });
        Boss<NPClisa>(3001, new[] { beer }, (go, b) =>
        {
            b.point = Child(go, "point", true).transform;
            b.point.localPosition = new Vector3(0.8f, 0.8f, 0);
        });
    }

    /// <summary>The enemy builder: body, sight, hitbox, reach (how far ahead it attacks from), the class's own parts.</summary>
    static void Enemy<T>(int id, float reach, Action<GameObject, T> own = null) where T : EnemyFather
    {
        T e = Body<T>(id, "Enemy", new Vector2(1, 1.2f), new Vector2(14, 6), reach);
        e.parameter.moveSpeed = 1.5f;
        e.parameter.chaseSpeed = 2.5f;
        e.parameter.idleTime = 1;
        own?.Invoke(e.gameObject, e);
    }

    /// <summary>The boss builder: a bigger body, its balls in bossBall, the class's own parts.</summary>
    static void Boss<T>(int id, GameObject[] balls, Action<GameObject, T> own = null) where T : BossFather
    {
        T b = Body<T>(id, "Boss", new Vector2(2, 2), new Vector2(24, 10), 2);
        b.parameter.moveSpeed = 3;
        b.parameter.chaseSpeed = 3;
        b.parameter.idleTime = 1.5f;
        b.bossBall = new List<GameObject>(balls);
        own?.Invoke(b.gameObject, b);
    }

    // Root: body (solid box), sight (trigger box: the hero inside is killTra), Rigidbody2D; children: the
    // armature, "attackColl" (EnemyAttack, closed), the attack check point in front.
    static T Body<T>(int id, string tag, Vector2 size, Vector2 sight, float reach) where T : FSM
    {
        GameObject go = Build.Prefab("Enemy/" + id, null);
        go.tag = tag;
        go.layer = EnemyLayer;
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>().size = size;
        BoxCollider2D eye = go.AddComponent<BoxCollider2D>();
        eye.size = sight;
        eye.isTrigger = true;
        Build.Obj("Armature", go.transform, typeof(UnityArmatureComponent));
        // the check box starts inside the body and reaches `reach` ahead; the hitbox covers it (melee) and a little more
        Transform check = Build.Obj("attackCheck", go.transform).transform;
        check.localPosition = new Vector3(size.x / 2 - 0.5f + reach / 2, 0, 0);
        float hit = Mathf.Min(reach, 2) + 0.4f;
        Hitbox(go, "attackColl", new Vector2(hit, size.y)).transform.localPosition = new Vector3(size.x / 2 - 0.5f + hit / 2, 0, 0);
        T fsm = go.AddComponent<T>();
        fsm.parameter = new Parameter { attackCheckPoint = check, attackSize = new Vector2(reach, size.y + 1), killLayer = 1 << HeroLayer };
        return fsm;
    }

    static GameObject Hitbox(GameObject owner, string name, Vector2 size)
    {
        GameObject box = Build.Obj(name, owner.transform);
        PolygonCollider2D coll = box.AddComponent<PolygonCollider2D>();
        coll.size = size;
        coll.isTrigger = true;
        coll.enabled = false;
        box.AddComponent<EnemyAttack>();
        return box;
    }

    static GameObject Child(GameObject owner, string name, bool active)
    {
        GameObject obj = Build.Obj(name, owner.transform);
        obj.SetActive(active);
        return obj;
    }

    /// <summary>A ball prefab "Ball/{name}": sprite, trigger of the given width, a body when gravity is given.</summary>
    static GameObject Ball<T>(string name, float size, float gravity = -1) where T : EnemyBallFather
    {
        return Build.Prefab("Ball/" + name, go =>
        {
            go.AddComponent<SpriteRenderer>();
            if (gravity >= 0) go.AddComponent<Rigidbody2D>().gravityScale = gravity;
            Collider2D coll = typeof(T) == typeof(ShotgunEnemyBall) ? go.AddComponent<PolygonCollider2D>() : go.AddComponent<BoxCollider2D>();
            if (coll is BoxCollider2D box) box.size = new Vector2(size, typeof(T) == typeof(Poisonous) ? 1 : size);
            else ((PolygonCollider2D)coll).size = new Vector2(size, size);
            coll.isTrigger = true;
            go.AddComponent<T>();
        });
    }
}
