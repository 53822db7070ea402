/*
 * Plays the fight scenes directly: each test sets the mode in Defines and the save, loads Room or
 * Challenge, and drives the manager reached through ManagerFather.instance. ClearFloor kills every
 * enemy through Hit until the room's result panel appears, which leads on to the buff cards or the
 * challenge rewards. StandIn.Run advances time for cooldowns, card dealing and timed objects, and
 * fixed Random seeds make drops and card deals repeatable.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 5, 6, 11, 12, 13, 15: endless floors and buffs, the challenge, drinks, treasures, traps.</summary>
public class RoomTests : GameTest
{
    static ManagerFather M => ManagerFather.instance;
    static PlayerFather Hero => ManagerFather.instance.player;
    static SaveData Save => SaveManager.Save;
    static SavePlayer Player => SaveManager.savePlayer;
    /// <summary>
    /// The card text of the buff that keeps the next floor's level.
    /// </summary>
    const string Kept = "下层怪物\n等级不变";
    static void Click(string path) { GameObject.Find(path).GetComponent<Button>().OnPointerClick(new PointerEventData()); StandIn.Tick(); }
    /// <summary>
    /// Reads the text of buff card i, which is 1, 2 or 3, on the opened BuffPanel.
    /// </summary>
    static string Card(int i) => GameObject.Find("Canvas/BuffPanel(Clone)/buff" + i + "/Text").GetComponent<Text>().text;

    /// <summary>
    /// The mode is written before the load, so the scene's manager reads it when it starts.
    /// </summary>
    static void Load(string scene, SceneIndex mode = SceneIndex.普通无尽)
    {
        Defines.SceneIndex = mode;
        SceneManager.LoadScene(scene);
    }

    // kills through the real damage path (a piercing hit on each enemy, then on the boss) until the result panel opens
    static void ClearFloor()
    {
        // Up to 5000 frames, ending once speakUI exists. ToArray copies the list because kills can
        // remove enemies from EnemyList while the loop runs.
        for (int i = 0; i < 5000 && M.roomUI.speakUI == null; i++)
        {
            EnemyManagerFather em = M.enemyManager;
            foreach (Enemy e in em.EnemyList.ToArray())
                if (e != null && e is EnemyFather f) f.Hit(100000, 999, Hero.transform, 0, 0, 2, 1, out _);
            BossFather boss = em.Boss == null ? null : em.Boss.GetComponent<BossFather>();
            if (boss != null) boss.Hit(100000, 999, Hero.transform, 0, 0, 2, 1, out _);
            StandIn.Tick();
        }
        // Fails the test if the floor never finished within the frame limit.
        Assert.NotNull(M.roomUI.speakUI);
    }

    [Fact]
    public void FloorThenBuffThenNextFloor_KeptLevelCardKeepsTheLevel()
    {
        // Seed 1 fixes which cards are dealt, so the search for a plain card and a kept card is
        // repeatable.
        Random.InitState(1);
        Load("Room");
        Assert.Equal(1, M.roomLevel);
        GameObject room = M.roomScene;
        ClearFloor();
        Assert.Equal(0, Time.timeScale); // the BuffPanel pauses the fight
        Assert.Equal(1, Player.highLevel);
        StandIn.Run(1); // cards dealt in real time
        Save.gold = 5;
        // A reroll costs 10, so 5 gold is refused with a tip and the cards stay.
        Click("Canvas/BuffPanel(Clone)/AgainButton");
        StandIn.Tick();
        Assert.Equal("金币不足", GameManager.Instance.tipText.text);
        // Picks the first card that is not the kept-level card, so the floor number must go up to
        // 2.
        int plain = Card(1) != Kept ? 1 : Card(2) != Kept ? 2 : 3;
        Click("Canvas/BuffPanel(Clone)/buff" + plain);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, M.killNum);
        // The old room is destroyed, so it compares equal to null, and a new room and EnemyManager
        // replace it.
        Assert.True(M.roomLevel == 2 && room == null && M.roomScene != null && M.enemyManager is EnemyManager);
        Assert.All(Object.FindObjectsOfType<Enemy>(), e => Assert.Contains(e, M.enemyManager.EnemyList)); // floor 1's went with its room

        ClearFloor();
        Assert.Equal(2, Player.highLevel);
        Save.gold = 1000;
        int kept = 0;
        // Rerolls at 10 gold each, up to 50 times, until a kept-level card shows.
        for (int i = 0; i < 50 && kept == 0; i++)
        {
            StandIn.Run(1);
            for (int c = 3; c >= 1; c--) if (Card(c) == Kept) kept = c;
            if (kept == 0) Click("Canvas/BuffPanel(Clone)/AgainButton"); // a reroll: 10 gold
        }
        Assert.NotEqual(0, kept);
        Click("Canvas/BuffPanel(Clone)/buff" + kept);
        Assert.Equal(2, M.roomLevel);
        // The kept card holds the next floor at level 2, and its flag has already been used up.
        Assert.False(M.keepLevel);
    }

    [Fact]
    public void ExtremeModeStartsAtTheRecordFloor()
    {
        Services.StaticManager();
        Player.highLevel = 7;
        // 极限挑战 starts at the recorded highest floor, 7, while 地狱无尽 starts at floor 1.
        Load("Room", SceneIndex.极限挑战);
        Assert.Equal(7, M.roomLevel);
        Load("Room", SceneIndex.地狱无尽);
        Assert.Equal(1, M.roomLevel);
    }

    [Fact]
    public void EachBuffKindApplied()
    {
        Load("Room");
        PlayerFather p = Hero;
        p.Hit(700, 999, p.transform, 0, 0, true, false); // 300 left of 1000
        int power = p.power, blue = p.blue, gold = Save.gold, parts = Save.room;
        float roit = p.roit, goard = p.goard, roitHurt = p.roitHurt, dodge = p.dodge, acc = p.accurate;
        float[] amounts = { 10, 30, 20, 50, 5, 24, 7, 0, 4, 5, 0.1f, 3, 4 };
        // Each Vector2 gives a buff kind as x and its amount as y. The asserts tie amounts to
        // effects: 10 gives power × 11 / 10, 50 the energy, 24 the exp, 7 the gold and 0.1 the
        // critical damage.
        for (int k = 0; k < 13; k++) M.BuffAdd(new Vector2(k, amounts[k]));
        // 300 + 30% of 1000 healed, then +200 with the higher max
        Assert.Equal((power * 11 / 10, 800, 1200, blue + 50, 24, gold + 7, parts + 5), (p.power, p.health, p.health_max, p.blue, p.exp, Save.gold, Save.room));
        Assert.Equal((roit + 5, goard + 4, dodge + 3, acc + 4, true), (p.roit, p.goard, p.dodge, p.accurate, M.keepLevel));
        Assert.Equal(roitHurt + 0.1f, p.roitHurt, 3);
    }

    [Fact]
    public void ChallengeGivesItsRewardsAndSometimesItsEquipment()
    {
        Random.InitState(2);
        SceneManager.LoadScene("MainScene");
        StandIn.Tick();
        Click("Canvas/ChallengeButton");
        // The first difficulty gives a level-10 fight against boss 3000.
        Click("Canvas/ChallengeUI(Clone)/StartButton"); // 七爷 at level 10
        Assert.IsType<ChallengeManager>(M);
        Assert.Equal(10, M.roomLevel);
        Assert.Equal("3000(Clone)", M.enemyManager.Boss.name);
        int gold = Save.gold, parts = Save.room;
        ClearFloor();
        // A challenge win pays 6 gold and 3 parts. It leaves the endless record at 0 and opens no
        // buff cards.
        Assert.Equal((gold + 6, parts + 3, 0), (Save.gold, Save.room, Player.highLevel));
        Assert.Null(GameObject.Find("Canvas/BuffPanel(Clone)"));
        // 6% a fight: equipment 5 or 19 of 七爷
        for (int i = 0; i < 300 && Player.saveEquip[5] + Player.saveEquip[19] == 0; i++)
        {
            Load("Challenge", SceneIndex.挑战七爷);
            ClearFloor();
        }
        // Exactly one of the two pieces is owned when the loop stops, and the reward text names
        // the equipment.
        Assert.Equal(1, Player.saveEquip[5] + Player.saveEquip[19]);
        Assert.Contains("装备", M.roomUI.rewardText.text);
    }

    [Fact]
    public void EachDrinkAppliedOnceThenGone()
    {
        Load("Room");
        float[] Stats() => new float[] { Hero.blue_max, Hero.roit, Hero.speed, Hero.revive, Hero.roitHurt };
        float[] before = Stats();
        // Cola adds a fifth of the base speed; the other four drinks add fixed amounts.
        float[] gain = { 30, 10, before[2] * 0.2f, 1, 0.2f }; // milk, wine, cola, cocktail, coffee
        SceneManager.LoadScene("MainScene");
        StandIn.Tick();
        Save.gold = 100;
        for (int d = 1; d <= 5; d++)
        {
            Click("Canvas/DrinkButton");
            Click("Canvas/DrinkUI(Clone)/Drink" + d);
            Assert.Equal(d, Player.drink);
            Load("Room");
            float[] now = Stats();
            // Only stat d - 1 changes, so each drink affects one stat.
            for (int i = 0; i < 5; i++) Assert.Equal(before[i] + (i == d - 1 ? gain[i] : 0), now[i], 3);
            SaveManager.Instance.ForeverLoad("savePlayer");
            // Entering the room used the drink, and the reset was written to savePlayer.
            Assert.Equal(0, Player.drink);
            Load("Room");
            Assert.Equal(before, Stats());
            SceneManager.LoadScene("MainScene");
            StandIn.Tick();
        }
        // 100 - 80 = 20.
        Assert.Equal(20, Save.gold); // 15 + 10 + 15 + 30 + 10, each paid once
    }

    [Fact]
    public void BoxDropsPropsAndBraceletLivesByLevel()
    {
        Random.InitState(3);
        Services.StaticManager();
        Save.chooseTreasure = 6;
        Player.saveTreasure[6] = 2;
        Load("Room");
        M.enemyMaxNum = 0;
        Image cd = GameObject.Find("Canvas/FightPanel/TreasureButton/cdImage").GetComponent<Image>();
        // At 2 s the first cooldown is partly done, with the fill between 0.3 and 0.7, and a press
        // does nothing.
        StandIn.Run(2);
        Click("Canvas/FightPanel/TreasureButton"); // still cooling down: nothing
        Assert.Null(GameObject.Find("Treasure6(Clone)"));
        Assert.InRange(cd.fillAmount, 0.3f, 0.7f);
        // After 5.1 s in all, the cooldown is over and the box can be placed.
        StandIn.Run(3.1f);
        Click("Canvas/FightPanel/TreasureButton");
        GameObject box = GameObject.Find("Treasure6(Clone)");
        // The box has no parent, unlike the bracelet, which follows the hero.
        Assert.Null(box.transform.parent);
        StandIn.Run(1.1f);
        int props = 0;
        foreach (Rigidbody2D rb in Object.FindObjectsOfType<Rigidbody2D>()) if (rb.name.StartsWith("Gold") || rb.name.StartsWith("Prop")) props++;
        // Level 2 drops 2 props, counted by name prefix.
        Assert.Equal(2, props); // lv 2: 2 props
        StandIn.Run(1);
        Assert.True(box == null);
        // The fill returns to 1 when the box goes.
        Assert.Equal(1, cd.fillAmount, 1); // a 90 s wait begins
        StandIn.Run(2);
        Assert.Empty(Object.FindObjectsOfType<GoldMove>()); // coins flew to the hero

        Save.chooseTreasure = 3;
        Player.saveTreasure[3] = 5;
        // Level 5 bracelet: it lasts 3 + 5 / 2.5 = 5 s, so it is still there at 4.8 s and gone by
        // 5.1 s.
        Load("Room");
        M.enemyMaxNum = 0;
        StandIn.Run(5.1f);
        Click("Canvas/FightPanel/TreasureButton");
        GameObject bracelet = GameObject.Find("Treasure3(Clone)");
        Assert.Equal(Hero.transform, bracelet.transform.parent);
        StandIn.Run(4.8f);
        Assert.True(bracelet != null);
        StandIn.Run(0.3f); // 3 + 5 / 2.5 s
        Assert.True(bracelet == null);
    }

    [Fact]
    public void EachTrapHasItsEffect()
    {
        Random.InitState(4);
        Load("Room");
        M.enemyMaxNum = 0;
        StandIn.Tick();
        PlayerFather p = Hero;
        Transform room = M.roomScene.transform;
        // Moves the hero onto a trap in this room, shifted by dy, and runs one frame so the trap
        // reacts.
        void Enter(string trap, float dy = 0) { p.transform.position = room.Find(trap).position + new Vector3(0, dy, 0); StandIn.Tick(); }

        // energy drain, not below zero; the tip tells the amount
        p.blue = 20;
        Enter("DeleteBlue");
        // 20 energy less 30 would be -10, which is held at 0, while the tip still shows the full
        // 30.
        Assert.Equal(0, p.blue);
        Assert.Equal("战栗，能量-30", GameObject.Find("TipText(Clone)").GetComponentInChildren<Text>().text);

        // the hero's attack drops the totem: it hits the hero under it, lands, rolls, the camera follows it
        GameObject totem = room.Find("Totem").gameObject;
        // 1.3 below the totem, so the falling totem hits the hero.
        Enter("Totem", -1.3f);
        int hp = p.health;
        Click("Canvas/FightPanel/AttackButton");
        StandIn.Tick();
        Assert.Equal(8, totem.GetComponent<Rigidbody2D>().gravityScale);
        // 1000 / 10 = 100, less 5% armour, gives 95.
        Assert.Equal(hp - 95, p.health); // a tenth of 1000 less 5% armour
        float x = totem.transform.position.x;
        StandIn.Run(0.5f);
        Assert.True(Mathf.Abs(totem.transform.position.x - x) > 1);
        Assert.True(Camera.main.GetComponent<CameraFallow>().newFallow);
        StandIn.Run(2.6f);
        Assert.True(totem == null);

        // wind holds the hero rising
        Enter("Wind");
        float y = p.transform.position.y;
        StandIn.Run(0.2f);
        Assert.True(p.transform.position.y > y + 1);

        // the electric gate: stunned, an eighth of health (no dodge), back at the start point
        hp = p.health;
        Enter("Dian");
        StandIn.Tick();
        Assert.False(p.CanMove);
        // 1000 / 8 = 125, and 5% armour gives 118.75; the assert expects 118, with the fraction
        // dropped.
        Assert.Equal(hp - 118, p.health);
        // The hero is put back within half a unit of the start point.
        Assert.InRange(p.transform.position.x - M.playerpoint.position.x, -0.5f, 0.5f);
        StandIn.Run(1.1f);
        // The stun lasts less than 1.1 s.
        Assert.True(p.CanMove);
    }
}
