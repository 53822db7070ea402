/*
 * A projectile that rises and then launches. It drifts up at upSpeed for upTime seconds, then Go
 * aims once at the player's current position and fires at speed 7, rotated to face its travel.
 * Update replaces the base version, so liveTime is not counted down; the 5 s Destroy in Start
 * removes it instead. It is still removed when the spawner is gone.
 */
using DG.Tweening;
using UnityEngine;
public class Pepper : EnemyBallFather
{
    protected Rigidbody2D rb;
    private float upSpeed=1;
    private float upTime = 1;
    public Vector3 abs;
    public float t;
    private bool toLaunch = true;
    protected override void Start()
    {
        base.Start();
        // The target given to SetData is replaced by the object tagged "Player".
        playerTra = GameObject.FindWithTag("Player").transform;
        rb = GetComponent<Rigidbody2D>();
        Destroy(gameObject,5);
        // This unnormalized value is only a placeholder, because Go recomputes abs at launch.
        abs = new Vector3(playerTra.position.x - transform.position.x, playerTra.position.y - transform.position.y, 0);
    }
    protected override void Update()
    {
        if (parent == null)
        {
            Destroy(gameObject);
        }
        upTime -= Time.deltaTime;
        // toLaunch makes the launch happen only once, even though upTime keeps counting down.
        if (upTime <= 0 && toLaunch == true)
        {
            Go();
            toLaunch = false;
        }
        else
        {
            if (upTime > 0)
            {
                // The rise moves the transform directly; the rigidbody velocity is only set at
                // launch.
                transform.position += Vector3.up * Time.deltaTime * upSpeed;
            }
        }
    }
    public void Go()
    {
        // For example, a player 3 right and 4 above gives abs = (0.6, 0.8), a velocity of (4.2,
        // 5.6) and an angle of about 53.13°.
        abs = new Vector3(playerTra.position.x - transform.position.x, playerTra.position.y - transform.position.y, 0).normalized;
        rb.velocity = new Vector2(abs.x * 7, abs.y * 7);
        float angle = Mathf.Atan2(abs.y, abs.x) * Mathf.Rad2Deg;
        // When fired leftward the sprite is mirrored on y, so it does not render upside down at
        // angles beyond 90°.
        if (abs.x > 0)
        {
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }
        else
        {
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
            transform.localScale = new Vector3(1, -1, 1);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Attack(collision, true);
    }
}
