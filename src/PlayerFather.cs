/*
 * Player controller built on Role. Update handles level-ups, facing, ground checks and the idle,
 * move or jump animation; FixedUpdate turns input h and any pending jump speed in moveVec into
 * Rigidbody2D velocity; Hit applies dodge, armor, knockback, revive and death. The animation-name
 * fields and skill costs are not assigned in this class. Attack and the skill methods are virtual,
 * with AttackStopTimer holding isAttack and AttackTimer pulsing a hitbox. Death broadcasts a lost
 * Victory event, which RoomUI turns into the fail panel.
 */
using System.Collections;
using DragonBones;
using UnityEngine;

/// <summary>
/// 玩家基类
/// </summary>
public class PlayerFather : Role
{
    //技能消耗能量
    [HideInInspector] public int skillOneBlue, skillTwoBlue, skillThreeBlue;
    //动画名
    protected string IDLE, MOVE, ATTACK1, ATTACK2, SKILL1, SKILL2, SKILL3, DIE, JUMP, JUMP2;

    /// <summary>
    /// 能量
    /// </summary>
    public int blue;
    public int blue_max = 100;
    public int health;
    public int health_max;
    public int power;
    /// <summary>
    /// 护甲
    /// </summary>
    public float goard;
    /// <summary>
    /// 闪避率
    /// </summary>
    public float dodge;
    public float speed = 5;
    public float jumpSpeed = 8;
    /// <summary>
    /// 剩余复活次数
    /// </summary>
    public int revive;
    public int exp;
    public int level = 1;
    /// <summary>
    /// 输入方向 -1/0/1
    /// </summary>
    [HideInInspector] public float h;
    /// <summary>
    /// 每个FixedUpdate交给刚体的速度 (y 为 0 时保留刚体自身的 y)
    /// </summary>
    [HideInInspector] public Vector2 moveVec;
    //连击
    [HideInInspector] public int comboNum;
    public int beginCombo;
    /// <summary>
    /// 命中
    /// </summary>
    public float accurate = 100;
    /// <summary>
    /// 暴击率
    /// </summary>
    public float roit;
    /// <summary>
    /// 暴击伤害
    /// </summary>
    public float roitHurt = 1.5f;
    [HideInInspector] public bool isDie;

    public PlayerMaterial Pmaterial;
    public PlayerBall skillOneColl;
    public GameObject skillThreeBG;
    /// <summary>
    /// 地面与平台; 平台可以下落穿过
    /// </summary>
    public LayerMask groundLayer, platformLayer;

    protected Rigidbody2D rb;
    protected Collider2D coll;
    protected UnityArmatureComponent anim;
    Transform groundCheck;
    readonly Vector2 checkSize = new Vector2(0.5f, 0.1f);
    int jumpCount;
    bool isFall;
    /// <summary>
    /// 击退中不接管速度
    /// </summary>
    float hurtTimer;

    protected virtual void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        coll = GetComponent<Collider2D>();
        anim = GetComponentInChildren<UnityArmatureComponent>();
        groundCheck = transform.Find("GroundCheck");
    }

    private void Update()
    {
        if (isDie) return;
        if (blue > blue_max) blue = blue_max;
        //升级
        if (exp >= level * 10)
        {
            exp -= level * 10;
            level++;
            ManagerFather.instance.TipText("升级", Color.yellow, transform);
        }
        //转向
        if (h != 0 && CanMove)
        {
            Vector3 scale = transform.localScale;
            // The sign of h sets the sign of scale.x and keeps its size: 1.5 with h -1 gives -1.5,
            // facing left.
            scale.x = h * Mathf.Abs(scale.x);
            transform.localScale = scale;
        }
        bool ground = IsGround();
        // IsGround also requires non-rising velocity, so the frame right after a jump, still
        // touching ground, does not reset jumpCount.
        if (ground) jumpCount = 0;
        if (!isAttack)
        {
            // While isAttack is set the attack animation is left alone; otherwise being airborne
            // wins over walking.
            PlayAnim(!ground ? JUMP : h != 0 ? MOVE : IDLE);
        }
    }

    private void FixedUpdate()
    {
        // For 0.2 s after a knockback, velocity is left to the AddForce impulse; a jump requested
        // meanwhile waits in moveVec.y until it ends.
        if (hurtTimer > 0)
        {
            hurtTimer -= Time.deltaTime;
            return;
        }
        moveVec.x = isDie || !CanMove ? 0 : h * speed;
        // A nonzero moveVec.y is applied for one physics step and then cleared, so a jump sets
        // vertical speed once and gravity takes over.
        rb.velocity = new Vector2(moveVec.x, moveVec.y != 0 ? moveVec.y : rb.velocity.y);
        moveVec.y = 0;
    }

    bool IsGround()
    {
        return rb.velocity.y <= 0 && Physics2D.OverlapBox(groundCheck.position, checkSize, 0, groundLayer);
    }

    protected void PlayAnim(string name, int times = -1)
    {
        if (name == anim.animation.lastAnimationName) return;
        anim.animation.Play(name, times);
    }

    /// <summary>
    /// 地面起跳, 空中还可再跳一次
    /// </summary>
    public void Jump()
    {
        if (isDie || !CanMove || jumpCount >= 2) return;
        jumpCount++;
        moveVec.y = jumpSpeed;
        anim.animation.Play(jumpCount == 1 ? JUMP : JUMP2, 1);
    }

    /// <summary>
    /// 下落穿过平台
    /// </summary>
    public void Fall()
    {
        // Only works over a platform layer: the collider turns trigger for 0.3 s so the player
        // drops through, and isFall blocks a second start meanwhile.
        if (isDie || isFall || !Physics2D.OverlapBox(groundCheck.position, checkSize, 0, platformLayer)) return;
        StartCoroutine(FallTimer());
    }

    IEnumerator FallTimer()
    {
        isFall = true;
        coll.isTrigger = true;
        yield return new WaitForSeconds(0.3f);
        coll.isTrigger = false;
        isFall = false;
    }

    public virtual void Attack()
    {
        // Alternates the two attack animations by the parity of comboNum, which PlayerBall raises
        // on each damaging hit.
        anim.animation.Play(comboNum % 2 == 0 ? ATTACK1 : ATTACK2, 1);
    }

    public virtual void SkillOne()
    {
        anim.animation.Play(SKILL1, 1);
    }

    public virtual void SkillTwo()
    {
        anim.animation.Play(SKILL2, 1);
    }

    public virtual void SkillThree()
    {
        anim.animation.Play(SKILL3, 1);
    }

    /// <summary>
    /// isAttack for t seconds
    /// </summary>
    protected IEnumerator AttackStopTimer(float t)
    {
        isAttack = true;
        yield return new WaitForSeconds(t);
        isAttack = false;
    }

    /// <summary>
    /// Opens the hitbox coll times times: after delay, on for on seconds, off for off seconds.
    /// </summary>
    protected IEnumerator AttackTimer(Collider2D coll, float delay, float on, float off, int times)
    {
        yield return new WaitForSeconds(delay);
        for (int i = 0; i < times; i++)
        {
            coll.enabled = true;
            yield return new WaitForSeconds(on);
            coll.enabled = false;
            yield return new WaitForSeconds(off);
        }
    }

    protected int AttackHurt(float rate)
    {
        return (int)(power * rate);
    }

    /// <summary>
    /// 受伤: 闪避, 护甲 (最多减免80%), 击退, 断连击; 血量为0时复活或死亡
    /// </summary>
    public void Hit(int num, float acc, Transform tra, int force, int high,
        bool ignoreGoard = false, bool canDodge = true, bool knockback = true, bool resetCombo = true)
    {
        if (isDie || isInvincible) return;
        // A dodge happens when the roll 0-99 is at or above acc minus dodge: acc 100 and dodge 10
        // dodge on 90-99, a 10% chance.
        if (canDodge && Random.Range(0, 100) >= acc - dodge)
        {
            ManagerFather.instance.TipText("闪避", Color.white, transform);
            return;
        }
        // Armor cuts damage by its value in percent, capped at 80: num 100 with goard 50 deals 50.
        int hurt = ignoreGoard ? num : (int)((1f - Mathf.Min(goard, 80) * 0.01f) * num);
        health -= hurt;
        ManagerFather.instance.TipText("-" + hurt, new Vector4(200, 0, 0, 255), transform);
        Camera.main.GetComponent<CameraShakeEffect>().Trigger(0.2f, new Vector3(0.1f, 0.1f, 0));
        if (resetCombo) comboNum = 0;
        if (knockback && (force != 0 || high != 0))
        {
            // Pushes away from the attacker's side and up by high; hurtTimer then pauses input
            // control for 0.2 s.
            rb.AddForce(new Vector2(tra.position.x > transform.position.x ? -force : force, high));
            hurtTimer = 0.2f;
        }
        if (health > 0) return;
        // A revive restores full health and skips death; otherwise health clamps to 0 and the loss
        // is broadcast once, since isDie blocks later hits.
        if (revive > 0)
        {
            revive--;
            health = health_max;
            ManagerFather.instance.TipText("复活", Color.yellow, transform);
            return;
        }
        health = 0;
        isDie = true;
        h = 0;
        anim.animation.Play(DIE, 1);
        EventCenter.Broadcast<bool, int[]>(EventType.Victory, false, null);
    }
}
