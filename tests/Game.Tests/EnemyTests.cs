/*
 * Drives single enemies of the Level scene frame by frame and checks their state machines, damage
 * and deaths against the hero. Spawn loads the scene with the manager's own spawning turned off,
 * sets the stats the manager would give, and places one prefab beside the hero. Each test then
 * steps time with StandIn.Tick or StandIn.Run and polls with RunUntil, whose frame count sets
 * every deadline. Hurt turns a raw blow into the health the hero should lose, so assertions follow
 * the hero's armour rather than fixed numbers.
 */
using Func = System.Func<bool>;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EnemyTests : GameTest
{
    /// <summary>
    /// Set by Spawn, which every test calls before reading it.
    /// </summary>
    PlayerFather hero;

    // the Level scene with no spawns of its own, then enemy id dx to the hero's right, its stats set first as the manager does
    FSM Spawn(int id, float dx, int seed = 1)
    {
        Random.InitState(seed);
        Defines.SceneIndex = 0;
        SceneManager.LoadScene("Level");
        ManagerFather.instance.enemyMaxNum = 0;
        StandIn.Run(0.1f);
        hero = ManagerFather.instance.player;
        EnemyManagerFather m = EnemyManagerFather.instance;
        m.layer++;
        // Health is five times the hero's power, and the 20 power is the raw blow that later
        // assertions pass to Hurt.
        m.enemyhealth = 5 * hero.power;
        m.enemypower = 20;
        m.enemyacc = 200;
        GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Enemy/" + id), hero.transform.position + new Vector3(dx, 1.5f, 0), Quaternion.identity);
        // Only an Enemy that is an EnemyFather joins the manager's list, which the first test
        // expects to be empty once its enemy dies.
        if (go.GetComponent<Enemy>() is EnemyFather e) m.EnemyList.Add(e);
        return go.GetComponent<FSM>();
    }

    // what a blow of n leaves after the hero's armour
    int Hurt(int n) => (int)((1f - hero.goard * 0.01f) * n);

    /// <summary>
    /// Gives the first object of type T, or null when there is none, so tests can wait for
    /// projectiles and effects to appear.
    /// </summary>
    static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault();

    /// <summary>
    /// Calls the button's click handler directly; Button invokes onClick only when it is
    /// interactable and active, so a hidden or disabled button does nothing.
    /// </summary>
    static void Click(string button) => GameObject.Find("Canvas/FightPanel/" + button).GetComponent<Button>().OnPointerClick(new PointerEventData());

    // runs frames until the condition holds; false after seconds
    static bool RunUntil(Func done, float seconds)
    {
        // Each pass stands for one 0.02 s frame: 2 seconds gives 100 passes, each checking the
        // condition before ticking.
        for (int i = (int)(seconds / 0.02f); i > 0; i--)
        {
            if (done()) return true;
            StandIn.Tick();
        }
        // One last check after the final tick, so a condition met on the very last frame still
        // counts.
        return done();
    }

    [Fact]
    public void WalkingMeleeEnemyChasesHitsIsStunnedAndDies()
    {
        FSM e = Spawn(1003, 5);
        StandIn.Tick();
        // One tick after spawning, the enemy has entered its first state.
        Assert.IsType<IdleState>(e.currentState);
        float x = e.transform.position.x;
        // It must start chasing within 2 s, hit the hero within 4 s, and by then have walked more
        // than 2 units left, toward the hero.
        Assert.True(RunUntil(() => e.currentState is ChaseState, 2));
        Assert.True(RunUntil(() => hero.health < hero.health_max, 4));
        Assert.True(e.transform.position.x < x - 2);
        // Exactly one blow landed: 20 less armour, for example (1 − 0.1) × 20 = 18 if the hero's
        // goard were 10.
        Assert.Equal(hero.health_max - Hurt(20), hero.health);

        // skill one stuns it: no attack while the stars turn
        Assert.True(RunUntil(() => e.currentState is IdleState, 2));
        // Once back in IdleState its attack collider must be off.
        Assert.False(e.transform.Find("attackColl").GetComponent<Collider2D>().enabled);
        Click("SkillOneButton");
        Assert.True(RunUntil(() => e.currentState is DizzyState, 1));
        Assert.True(e.parameter.dizzyObj.activeSelf);
        int health = hero.health;
        // 2.5 s inside the stun with the hero's health unchanged shows it made no attack.
        StandIn.Run(2.5f);
        Assert.Equal(health, hero.health);
        Assert.True(RunUntil(() => !(e.currentState is DizzyState), 1));
        Assert.False(e.parameter.dizzyObj.activeSelf);

        // killed: it dies, is counted, pays the hero's energy and exp, leaves the list
        int blue = hero.blue;
        // Presses attack whenever the hero is not mid-swing, for up to 10 s, until the enemy
        // compares equal to null, that is, has been destroyed.
        Assert.True(RunUntil(() => { if (!hero.isAttack) Click("AttackButton"); return e == null; }, 10));
        Assert.Equal(1, ManagerFather.instance.killNum);
        // The kill must pay exactly 2 energy (blue) and 1 exp.
        Assert.Equal(blue + 2, hero.blue);
        Assert.Equal(1, hero.exp);
        Assert.Empty(EnemyManagerFather.instance.EnemyList);
    }

    [Fact]
    public void JumpingEnemyLeapsAtTheHero()
    {
        FSM e = Spawn(1007, 5);
        // A second of settling before the ground height is read, so the leap is measured from
        // where it stands.
        StandIn.Run(1);
        float ground = e.transform.position.y, top = ground;
        Assert.True(RunUntil(() => { top = Mathf.Max(top, e.transform.position.y); return hero.health < hero.health_max; }, 5));
        // Its highest point must be more than half a unit above that ground, showing a leap rather
        // than a walk.
        Assert.True(top > ground + 0.5f);
        Assert.True(e.transform.position.x < 3);
    }

    [Fact]
    public void FlyingEnemyDriftsShootsAndDriftsAgainForItsTime()
    {
        FSM e = Spawn(1004, 4, 8);
        StandIn.Run(1);
        // A flyer has no gravity, so Physics2D's Move leaves its height to its own velocity.
        Assert.Equal(0, e.parameter.rb.gravityScale);
        Assert.True(RunUntil(() => e.currentState is AttackState, 6));
        // Marks the start of the first attack; the next AttackState must come at least 3.9 s
        // later.
        float first = Time.time;
        Assert.True(RunUntil(() => Find<PointEnemyBall>() != null, 1));
        Assert.True(RunUntil(() => hero.health < hero.health_max, 3));
        // the next shot waits out the attack, the idle second and a new drift of 2 s or more
        Assert.True(RunUntil(() => e.currentState is FlyChaseState, 3));
        Assert.True(RunUntil(() => e.currentState is AttackState, 6));
        Assert.True(Time.time - first >= 3.9f, "second shot after " + (Time.time - first));
        // its next drift (roll of seed 5) takes it out of sight for good: the room's walls and ceiling hold it
        Random.InitState(5);
        StandIn.Run(70);
        Vector3 p = e.transform.position;
        Assert.Null(e.parameter.killTra);
        // After 70 s killTra must still be null and the flyer must still lie within |x| < 29 and 0
        // < y < 11.
        Assert.True(Mathf.Abs(p.x) < 29 && p.y > 0 && p.y < 11, "ghost at " + p);
    }

    [Fact]
    public void ThrowerLobsABallThatHitsTheHeroAndDies()
    {
        FSM e = Spawn(1002, 4);
        RigibodyEnemyBall ball = null;
        // The assignment inside the lambda keeps the found ball for the height tracking below.
        Assert.True(RunUntil(() => (ball = Find<RigibodyEnemyBall>()) != null, 3));
        float y = ball.transform.position.y, top = y;
        // The null check is needed because the ball can be destroyed on the frame it hits, before
        // the condition sees the hit.
        Assert.True(RunUntil(() => { if (ball != null) top = Mathf.Max(top, ball.transform.position.y); return hero.health < hero.health_max; }, 2));
        // A top above the launch height shows the ball was lobbed up in an arc rather than thrown
        // flat.
        Assert.True(top > y);
        StandIn.Tick();
        // One frame after the hit the ball is gone.
        Assert.True(ball == null);
        Assert.Equal(hero.health_max - Hurt(20), hero.health);
    }

    [Fact]
    public void PepperExplodesOnTheHeroWithoutLoot()
    {
        FSM e = Spawn(1001, 4);
        Boom boom = null;
        Assert.True(RunUntil(() => (boom = Find<Boom>()) != null, 5));
        StandIn.Tick();
        // One frame after the Boom appears the pepper itself has been destroyed.
        Assert.True(e == null);
        Assert.True(RunUntil(() => hero.health < hero.health_max, 0.5f));
        Assert.Equal(hero.health_max - Hurt(20), hero.health);
        // Blowing itself up does not count as a kill.
        Assert.Equal(0, ManagerFather.instance.killNum);
        StandIn.Run(1.1f);
        // The Boom removes itself within 1.1 s.
        Assert.True(boom == null);
    }

    [Fact]
    public void StunnedPepperDoesNotExplode()
    {
        FSM e = Spawn(1001, 4);
        Assert.True(RunUntil(() => e.currentState is AttackState, 5));
        ((EnemyFather)e).Hit(10, 999, hero.transform, 0, 0, 0, 1, out int hurt, 2);
        // 1.5 s after the hit taken during its attack there must be no Boom and the pepper must
        // still exist.
        StandIn.Run(1.5f);
        Assert.Null(Find<Boom>());
        Assert.True(e != null);
    }

    [Fact]
    public void BossCyclesItsThreeSkillsResistsWhileCastingAndDies()
    {
        FSM boss = Spawn(2000, 3);
        var seen = new System.Collections.Generic.List<int>();
        // Records bossIndex each time it changes, until five values are seen or 20 s pass; the
        // result goes unchecked because the sequence assertion fails anyway if fewer were seen.
        RunUntil(() =>
        {
            if (seen.Count == 0 || seen[seen.Count - 1] != boss.parameter.bossIndex) seen.Add(boss.parameter.bossIndex);
            return seen.Count == 5;
        }, 20);
        // After skill 3 the cycle goes back to 1, not 0.
        Assert.Equal(new[] { 0, 1, 2, 3, 1 }, seen);

        // skill two: a poison cloud, and hits are resisted while it casts
        Assert.True(RunUntil(() => boss.parameter.bossIndex == 2 && boss.isAttack, 15));
        // A hit while it casts skill two must do 0 damage and leave health unchanged.
        int health = boss.parameter.health;
        ((BossFather)boss).Hit(100, 999, hero.transform, 0, 0, 0, 1, out int hurt);
        Assert.Equal(0, hurt);
        Assert.Equal(health, boss.parameter.health);
        StandIn.Run(0.7f);
        Assert.NotNull(Find<Poisonous>());
        Assert.True(RunUntil(() => !boss.isAttack, 2));
        ((BossFather)boss).Hit(100, 999, hero.transform, 0, 0, 0, 1, out hurt);
        // Once casting ends the same hit lands and puts it in BossHurtState.
        Assert.True(boss.parameter.health < health);
        Assert.IsType<BossHurtState>(boss.currentState);

        // dies: counted, gone
        ((BossFather)boss).Hit(10 * boss.parameter.health, 999, hero.transform, 0, 0, 2, 1, out hurt);
        // A blow of ten times its health, in mode 2, must destroy it within 1.5 s.
        Assert.True(RunUntil(() => boss == null, 1.5f));
        Assert.Equal(1, ManagerFather.instance.killNum);
    }

    [Fact]
    public void PepperKingsPepperFacesWhereItFliesUpright()
    {
        FSM boss = Spawn(2002, 3);
        boss.parameter.idleTime = 100;
        StandIn.Run(1);
        boss.ChangeState(StateType.bossSkilltwo);
        Pepper pepper = null;
        // Waits for a Pepper already moving left, that is, launched toward the hero on the boss's
        // left.
        Assert.True(RunUntil(() => (pepper = Find<Pepper>()) != null && pepper.GetComponent<Rigidbody2D>().velocity.x < 0, 1.5f));
        // launched left at the hero: the sprite's x axis (scale, then the turn about z) points left, its y axis up
        Quaternion r = pepper.transform.rotation;
        // For a turn about z alone the quaternion is (0, 0, sin θ/2, cos θ/2), so w² − z² is cos
        // θ; a half turn gives w 0, z 1, cos −1.
        float cos = r.w * r.w - r.z * r.z;
        // The x scale times cos θ is negative only when the sprite's x axis ends up pointing left,
        // and a positive y product keeps its y axis up; with a half turn, scale (1, −1) passes: 1
        // × −1 < 0 and −1 × −1 > 0.
        Assert.True(pepper.transform.localScale.x * cos < 0);
        Assert.True(pepper.transform.localScale.y * cos > 0);
    }

    [Fact]
    public void LisaPowersUpOrHealsUpToHerMax()
    {
        // Spawn returns the FSM, which for this prefab is an NPClisa.
        NPClisa lisa = (NPClisa)Spawn(3001, 6);
        lisa.parameter.idleTime = 100;
        StandIn.Run(1);
        // Seeding right before the skill fixes which effect it rolls: with seed 1 it must raise
        // power to 24.
        Random.InitState(1);
        lisa.ChangeState(StateType.bossSkillthree);
        Assert.True(lisa.isAttack);
        StandIn.Run(1.1f);
        Assert.Equal(24, lisa.parameter.power);
        Assert.IsType<BossIdleState>(lisa.currentState);
        Assert.False(lisa.isAttack);

        // With health 10 below max and seed 2, the skill must heal her to exactly health_max
        // without changing power.
        lisa.parameter.health = lisa.parameter.health_max - 10;
        Random.InitState(2);
        lisa.ChangeState(StateType.bossSkillthree);
        StandIn.Run(1.1f);
        Assert.Equal(lisa.parameter.health_max, lisa.parameter.health);
        Assert.Equal(24, lisa.parameter.power);
    }

    [Fact]
    public void PoisonTicksOnTheHeroForTenSeconds()
    {
        // Spawned only 1.5 units away, since the cloud must reach the hero within 1 s.
        FSM boss = Spawn(2000, 1.5f);
        boss.parameter.idleTime = 100;
        StandIn.Run(1);
        boss.ChangeState(StateType.bossSkilltwo);
        Buff_Poisonous buff = null;
        Assert.True(RunUntil(() => (buff = hero.GetComponent<Buff_Poisonous>()) != null, 1));
        StandIn.Tick();
        int health = hero.health;
        // 3.05 s rather than 3 lets the third one-second tick fall inside the window despite frame
        // rounding; each tick is Hurt(7), for example (1 − 0.1) × 7 = 6.3, truncated to 6 if goard
        // were 10.
        StandIn.Run(3.05f);
        // power 20 × 0.35 = 7 a second, less the hero's armour
        Assert.Equal(health - 3 * Hurt(7), hero.health);
        StandIn.Run(8);
        // About 11 s after it appeared, the buff must have removed itself.
        Assert.True(buff == null);
        health = hero.health;
        StandIn.Run(2);
        // With the buff gone, 2 more seconds cost nothing.
        Assert.Equal(health, hero.health);
    }
}
