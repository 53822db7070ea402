/*
 * The common base for regular enemies. EnemyInit registers the four shared states and, unless this
 * enemy is the manager's Boss, adds a health bar. Hit checks invincibility, death and dodge before
 * calling Enemy.CountHurt. DieTimer pays kill rewards and random drops. Subclasses call
 * base.OnAwake, then EnemyInit, then overwrite entries in `states`.
 */
using UnityEngine;

public class EnemyFather : Enemy
{
    SliderHp sliderHp;
    [Header("组件")]
    public GameObject enemyBall;
    protected virtual void EnemyInit()
    {
        states.Add(StateType.idle, new IdleState(this));
        states.Add(StateType.patrol, new PatrolState(this));
        states.Add(StateType.chase, new ChaseState(this));
        states.Add(StateType.hurt, new HurtState(this));
        // The enemy that is the manager's Boss gets no health bar. Enemies with no manager get
        // none either.
        if (parameter.enemyManager!=null && parameter.enemyManager.Boss.gameObject != this.gameObject)
        sliderHp = Instantiate(Resources.Load("Particel/SliderHp") as GameObject, transform).GetComponentInChildren<SliderHp>();
    }
    public virtual void Hit(int num, float acc, Transform tra, int force, int high, int switch_on, float roitHurt, out int hitHurt, float dizzy=0)
    {
        if (isInvincible == true || parameter.isDie == true) 
        {
            hitHurt = 0;
            return;
        } 
        // This uses the same dodge roll as BossFather: the hit lands only when a 0..99 roll is
        // below acc - dodge.
        if (Random.Range(0, 100) >= acc - parameter.dodge)
        {
            ManagerFather.instance.TipText("闪避", Color.white, transform);
            hitHurt = 0;
            return;
        }
        Camera.main.GetComponent<CameraShakeEffect>().Trigger(0.25f, new Vector3(0.15f, 0.15f, 0));
        CountHurt(num, tra, force, high, switch_on, roitHurt,out hitHurt, dizzy);
        if (sliderHp!=null)
        {
            // Each landed hit shows the bar's parent object and resets its timer to 2 s.
            sliderHp.transform.parent.gameObject.SetActive(true);
            sliderHp.timer = 2f;
        }
        if (parameter.health <= 0)
        {
            GameManager.Instance.Play(1, 2, 1f, false);
        }
    }
    public override void DieTimer()
    {
        ManagerFather.instance.killNum++;
        ManagerFather.instance.player.blue += 2;
        if (diaoluo > 0)
        {
            // The first three entries of Prop, indices 0 to 2, drop 2 to 5 copies; any other entry
            // drops one. Each copy is tossed up with a random x force from -30 to 30 and removed
            // after 20 s.
            int prop = Random.Range(0, GameManager.vars.Prop.Count);
            int numP = 1;
            if (prop <= 2)
            {
                numP = Random.Range(2, 6);
            }
            for (int i = 0; i < numP; i++)
            {
                var p = Instantiate(GameManager.vars.Prop[prop], transform.position, Quaternion.identity);
                p.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-30, 31), 150));
                Destroy(p, 20);
            }
            // Experience goes up by the room level, and only inside this drop branch.
            ManagerFather.instance.player.exp += ManagerFather.instance.roomLevel;
            diaoluo--;
        }
        Destroy(gameObject);
    }
}
