/*
 * Plays whole fights in the Level scene through the fight HUD and checks rewards, saves, damage
 * rules, revival, energy costs and movement. Load seeds Random, picks the first story level
 * through Defines.SceneIndex and loads the scene by command; clicks also go through Commands,
 * while the damage tests call Hit directly with chosen numbers. Each test reseeds with its own
 * number, so every run of it sees the same random rolls.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 4, 9, 10: story level 1 in the "Level" scene, driven through the fight HUD.</summary>
public class FightTests : GameTest
{
    ManagerFather m => ManagerFather.instance;
    PlayerFather hero => m.player;
    RoomUI ui => m.roomUI;

    void Load(int seed)
    {
        Random.InitState(seed);
        Defines.SceneIndex = SceneIndex.关卡1;
        Commands.Run("load Level");
    }

    static void Click(string button) => Commands.Run("click Canvas/FightPanel/" + button);

    // attack every 1.5 s (enemies drop in front of the hero) until done
    void Fight(System.Func<bool> done)
    {
        // At most 80 rounds of one attack and 1.5 s, 120 s in all, before the final assertion
        // fails.
        for (int i = 0; i < 80 && !done(); i++)
        {
            Click("AttackButton");
            StandIn.Run(1.5f);
        }
        Assert.True(done());
    }

    /// <summary>
    /// True when any Text on screen shows exactly the given tip.
    /// </summary>
    static bool Tip(string text) => System.Array.Exists(Object.FindObjectsOfType<Text>(), t => t.text == text);

    [Fact]
    public void LevelPlayedToVictoryPaysAndOpensTheNextLevel()
    {
        Load(1);
        Fight(() => ui.winPanel.activeSelf);
        // The win comes only after killNum passes maxKill.
        Assert.True(m.killNum > m.maxKill);
        Assert.StartsWith("金币+30\n", ui.rewardText.text);
        Assert.Equal(30, SaveManager.Save.gold);
        // Reloading the save must keep the 30 gold, so the reward was written out and not only
        // held in memory.
        SaveManager.Instance.MainLoad();
        Assert.Equal(30, SaveManager.Save.gold);
        Assert.Equal(new[] { 2, 1, 0 }, SaveManager.savePlayer.ChooseLevel[..3]);
    }

    [Fact]
    public void BossResistsWhileItAttacks()
    {
        Load(2);
        Fight(() => m.enemyManager.Boss.GetComponent<BossFather>() != null);
        BossFather boss = m.enemyManager.Boss.GetComponent<BossFather>();
        // Up to 500 ticks waiting for the boss to start an attack.
        for (int i = 0; i < 500 && !boss.isAttack; i++) StandIn.Tick();
        int health = boss.parameter.health;
        boss.Hit(100, 999, hero.transform, 0, 0, 0, 1.5f, out int hurt);
        // During the attack the hit is resisted: no damage, no health lost, and the tip appears.
        Assert.Equal((0, health), (hurt, boss.parameter.health));
        Assert.True(Tip("抵抗"));
        for (int i = 0; i < 500 && boss.isAttack; i++) StandIn.Tick();
        boss.Hit(100, 999, hero.transform, 0, 0, 0, 1.5f, out hurt);
        Assert.Equal(90, hurt); // armour 10
    }

    [Fact]
    public void CountHurtCapsArmourScalesCritsAndPiercesArmour()
    {
        Load(3);
        EnemyFather enemy = (EnemyFather)m.enemyManager.EnemyList[0];
        enemy.parameter.health = 1000;
        int Hit(float goard, int num, int mode)
        {
            enemy.parameter.goard = goard;
            enemy.Hit(num, 999, hero.transform, 0, 0, mode, 1.5f, out int hurt);
            return hurt;
        }
        Assert.Equal(20, Hit(95, 100, 0));  // armour counts up to 80
        Assert.Equal(70, Hit(30, 100, 0));
        // 105 is 70 × 1.5, the 1.5 passed to Hit.
        Assert.Equal(105, Hit(30, 100, 1)); // crit after armour
        Assert.Equal(100, Hit(95, 100, 2)); // pierce ignores armour
        // 5 × 0.7 = 3.5 falls below the floor, so 5 is dealt.
        Assert.Equal(5, Hit(30, 5, 0));     // at least 5
        // All five blows came off the 1000 health: 20 + 70 + 105 + 100 + 5 = 300.
        Assert.Equal(1000 - 300, enemy.parameter.health);
    }

    [Fact]
    public void DodgedHitsDoNothing()
    {
        Load(4);
        Enemy enemy = m.enemyManager.EnemyList[0];
        int health = enemy.parameter.health;
        ((EnemyFather)enemy).Hit(100, enemy.parameter.dodge, hero.transform, 0, 0, 0, 1.5f, out int hurt);
        // Passing the enemy's own dodge value as the second argument makes the hit a dodge, with
        // no damage.
        Assert.Equal((0, health), (hurt, enemy.parameter.health));
        hero.Hit(100, hero.dodge, enemy.transform, 100, 100);
        // The hero's health stays at 1000, so the hero's dodge took nothing either.
        Assert.Equal(1000, hero.health);
        Assert.True(Tip("闪避"));
    }

    [Fact]
    public void HeroRevivesOnceWithTheCocktailThenDies()
    {
        SaveManager.savePlayer.drink = 4; // bought at the bar
        SaveManager.Instance.ForeverSave("savePlayer");
        Load(5);
        // Loading the level uses up the saved drink, leaving 0 in the save.
        Assert.Equal(0, SaveManager.savePlayer.drink);
        hero.Hit(2000, 999, m.enemyManager.transform, 0, 0);
        // The first killing blow is survived: the hero revives at 1000 health.
        Assert.Equal((false, 1000), (hero.isDie, hero.health));
        hero.Hit(2000, 999, m.enemyManager.transform, 0, 0);
        // With the drink gone the second blow kills, and after that the attack button starts no
        // attack.
        Assert.True(hero.isDie && ui.failPanel.activeSelf);
        Click("AttackButton");
        Assert.False(hero.isAttack);
    }

    [Fact]
    public void SkillRefusedForEnergyTakesNothing()
    {
        Load(6);
        Click("SkillTwoButton");
        // Skill two is refused with 10 energy and takes none of it.
        Assert.Equal(10, hero.blue);
        StandIn.Run(1);
        Click("SkillThreeButton");
        Assert.Equal(10, hero.blue);
        Assert.True(Tip("能量不足"));
        // No ZhanboSkThree object is made when skill three is refused.
        Assert.Empty(Object.FindObjectsOfType<ZhanboSkThree>());
        Click("SkillOneButton");
        // Skill one does run and uses all 10 energy; 0.75 s later its collider is on.
        Assert.Equal(0, hero.blue);
        StandIn.Run(0.75f);
        Assert.True(hero.skillOneColl.coll.enabled);
    }

    [Fact]
    public void MoveButtonsJumpTwiceOntoThePlatformAndFallThrough()
    {
        SaveManager.savePlayer.cutButton = 2; // move buttons chosen
        // Saved with ForeverSave before Load so the level reads the chosen controls.
        SaveManager.Instance.ForeverSave("savePlayer");
        Load(7);
        StandIn.Run(0.1f);
        Commands.Run("click Canvas/FightPanel/MoveButtonPanel/RightButton");
        StandIn.Run(0.9f);
        Commands.Run("click Canvas/FightPanel/MoveButtonPanel/StopButton");
        // 0.9 s of walking right must leave the hero between x 3 and 7.
        Assert.InRange(hero.transform.position.x, 3, 7);
        Rigidbody2D body = hero.GetComponent<Rigidbody2D>();
        Click("JumpButton");
        StandIn.Run(0.5f);
        Click("JumpButton"); // again in the air
        // The second jump, made in the air, sets upward speed above 7 again.
        Assert.True(body.velocity.y > 7);
        StandIn.Run(0.2f);
        Click("JumpButton"); // no third
        // A third press does nothing: 0.2 s of gravity has already pulled the speed below 7.
        Assert.True(body.velocity.y < 7);
        StandIn.Run(2);
        // Equal to one decimal place: the hero stands at about 3.3, on the one-way platform.
        Assert.Equal(3.3f, hero.transform.position.y, 1); // on the platform
        Commands.Run("click Canvas/FightPanel/MoveButtonPanel/FallButton");
        StandIn.Run(1);
        // The fall button drops the hero through the platform to about 0.8.
        Assert.Equal(0.8f, hero.transform.position.y, 1);
    }
}
