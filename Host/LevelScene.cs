using DragonBones;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The story-level scene "Level", and the fight assets it loads: the rooms "Room/room{n}", the hero's
/// balls and material, the effects "Particel/…" (hit, death, floating tip); the enemies from EnemyPrefabs.
/// Layers: 8 floor (and the walls, the ceiling), 11 platform (the hero can drop through it), the hero on EnemyPrefabs.HeroLayer.
/// </summary>
public static class LevelScene
{
    public const int Floor = 8, Platform = 11, Hero = EnemyPrefabs.HeroLayer;
    // the camera's clamp and half its view (Unity's default orthographic size 5, at the canvas' 16:9)
    static readonly Vector2 CamMin = new Vector2(-20, 0), CamMax = new Vector2(20, 6), HalfView = new Vector2(5 * 16 / 9f, 5);

    public static void Register()
    {
        StandIn.RegisterScene("Level", () => Make<LevelManager>());
        FightAssets();
    }

    /// <summary>The prefabs every fight scene loads.</summary>
    public static void FightAssets()
    {
        EnemyPrefabs.Register();
        for (int n = 1; n <= Defines.RoomMaxID; n++) Room(n);
        Build.Prefab("Particel/TipText", go => go.AddComponent<Text>());
        Build.Prefab("Particel/Hit", go => go.AddComponent<Particle>());
        Build.Prefab("Particel/Die", go => go.AddComponent<Particle>());
        // the hero 战波's material: skill icons, its three balls (attack, tornado, mountain), skill sounds
        PlayerMaterial mat = ScriptableObject.CreateInstance<PlayerMaterial>();
        for (int i = 0; i < 3; i++)
        {
            mat.skIcon.Add(new Sprite { name = "zhanbo_skill" + (i + 1) });
            mat.skillAC.Add(new AudioClip { name = "zhanbo_skill" + (i + 1) });
        }
        mat.SkillThreeBG = new Sprite { name = "zhanbo_skill3_bg" };
        mat.PlayerBall.Add(Build.Prefab("Player/ZhanboAttack", go => Ball(go, new Vector3(0.8f, 0, 0), new Vector2(2.5f, 2), 0.3f)));
        mat.PlayerBall.Add(Build.Prefab("Player/ZhanboTornado", go => Ball(go, Vector3.zero, new Vector2(2, 2), 2)));
        mat.PlayerBall.Add(Build.Prefab("Player/ZhanboMountain", go =>
        {
            // a solid block that lands on the floor, with a trigger around it that hits
            go.transform.localPosition = new Vector3(0.8f, 0.5f, 0);
            go.AddComponent<Rigidbody2D>();
            go.AddComponent<BoxCollider2D>();
            BoxCollider2D hitBox = go.AddComponent<BoxCollider2D>();
            hitBox.size = new Vector2(2, 2);
            hitBox.isTrigger = true;
            go.AddComponent<ZhanboSkThree>();
        }));
        StandIn.RegisterAsset("Player/ZhanboMaterial", mat);
    }

    static void Ball(GameObject go, Vector3 at, Vector2 size, float liveTime)
    {
        go.transform.localPosition = at;
        go.layer = 12; // the hero's attacks: enemy balls die on them, a Totem falls
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = size;
        box.isTrigger = true;
        go.AddComponent<PlayerBall>().liveTime = liveTime;
    }

    /// <summary>
    /// A room: floor, a one-way platform, walls and a ceiling where the camera's view ends, the "EnemyManager"
    /// with its spawn points, the hero's point.
    /// </summary>
    static void Room(int n)
    {
        Build.Prefab("Room/room" + n, go =>
        {
            Solid(go.transform, "Floor", new Vector3(0, -0.5f, 0), new Vector2(160, 1));
            Solid(go.transform, "Platform", new Vector3(5, 2.4f, 0), new Vector2(6, 0.2f), Platform).AddComponent<PlatformEffector2D>();
            // on the floor layer: the hero's ground check, narrower than him, never reaches a wall's side
            Vector2 lo = CamMin - HalfView, hi = CamMax + HalfView;
            Solid(go.transform, "LeftWall", new Vector3(lo.x - 0.5f, hi.y / 2, 0), new Vector2(1, hi.y + 2));
            Solid(go.transform, "RightWall", new Vector3(hi.x + 0.5f, hi.y / 2, 0), new Vector2(1, hi.y + 2));
            Solid(go.transform, "Ceiling", new Vector3(0, hi.y + 0.5f, 0), new Vector2(hi.x - lo.x + 2, 1));
            Transform manager = Build.Obj("EnemyManager", go.transform).transform;
            // enemies drop in just in front of the hero
            Build.Obj("point1", manager).transform.localPosition = new Vector3(1, 2, 0);
            Build.Obj("point2", manager).transform.localPosition = new Vector3(1.5f, 3, 0);
            Build.Obj("point3", manager).transform.localPosition = new Vector3(2, 2, 0);
            Build.Obj("PlayerPoint", go.transform).transform.localPosition = new Vector3(0, 1, 0);
        });
    }

    static GameObject Solid(Transform room, string name, Vector3 at, Vector2 size, int layer = Floor)
    {
        GameObject obj = Build.Obj(name, room, typeof(BoxCollider2D));
        obj.layer = layer;
        obj.transform.localPosition = at;
        obj.GetComponent<BoxCollider2D>().size = size;
        return obj;
    }

    /// <summary>A fight scene with the manager T on "GameManager"; set fills its inspector values before it wakes.</summary>
    public static void Make<T>(System.Action<T> set = null) where T : ManagerFather
    {
        Services.StaticManager();
        PlayerZhanbo player = MakeHero();

        GameObject cam = Build.Obj("Main Camera", null, typeof(Camera), typeof(CameraFallow), typeof(CameraShakeEffect));
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        CameraFallow fallow = cam.GetComponent<CameraFallow>();
        fallow.smoothing = 0.2f;
        fallow.SetCamPosLimit(CamMin, CamMax);

        Transform canvas = Build.Obj("Canvas", null, typeof(RectTransform), typeof(Canvas)).transform;
        GameObject bg = Build.Ui("SkillThreeBG", canvas, 0, 0, 1920, 1080, typeof(Image), typeof(UnityEngine.Animation));
        player.skillThreeBG = bg;
        RoomUI roomUI = MakeRoomUI(canvas);
        MakeFightPanel(canvas);

        // the scene's manager, its inspector values set before it wakes
        GameObject manager = new GameObject("GameManager");
        manager.SetActive(false);
        T level = manager.AddComponent<T>();
        level.enemyMaxNum = 3;
        level.roomUI = roomUI;
        set?.Invoke(level);
        PlayPool pool = manager.AddComponent<PlayPool>();
        // 0 and 1 are effects no script asks the pool for
        pool.particles.AddRange(new GameObject[] { null, null, Resources.Load<GameObject>("Particel/Hit"), Resources.Load<GameObject>("Particel/Die") });
        manager.SetActive(true);
    }

    /// <summary>
    /// The hero "Player{id}" with PlayerZhanbo; children 0 Armature, 1 the skill-one hitbox, 2 the ground check,
    /// 6 the tornado point (3..5 art points no script reads).
    /// </summary>
    static PlayerZhanbo MakeHero()
    {
        GameObject hero = new GameObject("Player" + SaveManager.Save.choosename);
        hero.SetActive(false);
        hero.tag = "Player";
        hero.layer = Hero;
        hero.AddComponent<Rigidbody2D>();
        hero.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 1.6f);
        string[] kids = { "Armature", "SkillOneColl", "GroundCheck", "Shadow", "HeadPoint", "BuffPoint", "SkTwoPoint" };
        foreach (string k in kids) Build.Obj(k, hero.transform);
        hero.transform.Find("Armature").gameObject.AddComponent<UnityArmatureComponent>();
        hero.transform.Find("GroundCheck").localPosition = new Vector3(0, -0.8f, 0);
        hero.transform.Find("SkTwoPoint").localPosition = new Vector3(1.5f, 0, 0);
        GameObject skillOne = hero.transform.Find("SkillOneColl").gameObject;
        BoxCollider2D skillBox = skillOne.AddComponent<BoxCollider2D>();
        skillBox.size = new Vector2(5, 2);
        skillBox.isTrigger = true;
        skillBox.enabled = false;
        PlayerBall skillBall = skillOne.AddComponent<PlayerBall>();
        skillBall.isBall = false;

        PlayerZhanbo p = hero.AddComponent<PlayerZhanbo>();
        p.health = p.health_max = 1000;
        p.power = 300;
        p.goard = 5;
        p.dodge = 5;
        p.roit = 10;
        p.blue = 25;
        p.beginCombo = 2;
        p.groundLayer = (1 << Floor) | (1 << Platform);
        p.platformLayer = 1 << Platform;
        p.skillOneColl = skillBall;
        p.Pmaterial = Resources.Load<PlayerMaterial>("Player/ZhanboMaterial");
        hero.SetActive(true);
        return p;
    }

    static RoomUI MakeRoomUI(Transform canvas)
    {
        RoomUI ui = Build.Ui("RoomUI", canvas, 0, 0, 1920, 1080, typeof(RoomUI)).GetComponent<RoomUI>();
        ui.winPanel = Build.Ui("WinPanel", ui.transform, 0, 0, 600, 400, typeof(Image));
        ui.rewardText = Build.Text("RewardText", ui.winPanel.transform);
        Build.Button("BackButton", ui.winPanel.transform, ui.BackMain, "返回");
        ui.winPanel.SetActive(false);
        ui.failPanel = Build.Ui("FailPanel", ui.transform, 0, 0, 600, 400, typeof(Image));
        Build.Text("FailText", ui.failPanel.transform, "失败");
        Build.Button("BackButton", ui.failPanel.transform, ui.BackMain, "返回");
        ui.failPanel.SetActive(false);
        return ui;
    }

    /// <summary>FightPanel: child 0 the joystick, child 1 the move buttons (shown in button mode), then the named buttons.</summary>
    static void MakeFightPanel(Transform canvas)
    {
        GameObject obj = Build.Ui("FightPanel", canvas, 0, 0, 1920, 1080);
        FightPanel panel = obj.AddComponent<FightPanel>();
        Transform t = obj.transform;

        GameObject stick = Build.Ui("FloatingJoystick", t, -660, -240, 600, 600);
        RectTransform ring = (RectTransform)Build.Ui("Background", stick.transform, 0, 0, 200, 200, typeof(Image)).transform;
        Build.Ui("Handle", ring, 0, 0, 80, 80, typeof(Image));
        stick.AddComponent<FloatingJoystick>().background = ring;

        GameObject moves = Build.Ui("MoveButtonPanel", t, -660, -240, 600, 300);
        // in the scene the arrows call MoveBtnUp on pointer up; the stand-in's buttons only click, so the release is a button of its own
        Build.Button("LeftButton", moves.transform, () => panel.MoveBtn(-1), "←");
        Build.Button("RightButton", moves.transform, () => panel.MoveBtn(1), "→");
        Build.Button("StopButton", moves.transform, panel.MoveBtnUp);
        Build.Button("FallButton", moves.transform, panel.FallBtn, "↓");
        moves.SetActive(false);

        Build.Button("AttackButton", t, panel.AttackButton, "攻击");
        Build.Button("JumpButton", t, panel.UpButton, "跳");
        string[] skills = { "SkillOneButton", "SkillTwoButton", "SkillThreeButton" };
        UnityEngine.Events.UnityAction[] casts = { panel.SkillOneButton, panel.SkillTwoButton, panel.SkillThreeButton };
        for (int i = 0; i < 3; i++) Build.Text("Text" + (i + 1), Build.Button(skills[i], t, casts[i]).transform);
        Build.Ui("cdImage", Build.Button("TreasureButton", t, panel.TreasureCD).transform, 0, 0, 100, 30, typeof(Image));
        panel.comboText = Build.Text("ComboText", t);
    }
}
