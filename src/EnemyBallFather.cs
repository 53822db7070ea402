/*
 * The base for enemy projectiles. The spawner sets the damage data through SetData. On Awake the
 * ball detaches from its spawner but remembers it. It sorts its sprite just behind the given layer
 * and expires after liveTime or once the spawner is gone. Subclasses call Attack from their
 * trigger handlers.
 */
using UnityEngine;

public class EnemyBallFather : MonoBehaviour
{
    protected Transform playerTra;
    protected int power=8;
    protected float acc=100;
    protected int Force=100;
    protected int High=100;
    private float liveTime=1;
    protected Transform parent;
    protected SpriteRenderer sprite;
    private int layer;
    /// <summary>
    /// Spawners call this right after Instantiate. Instantiate runs Awake at once but Start only
    /// later, so layer and playerTra are already set when Start reads them.
    /// </summary>
    public void SetData(int _power, float _acc, Transform tra, int _layer, float _liveTime = 1, int _force = 100, int _high = 100)
    {
        power = _power;
        acc = _acc;
        Force = _force;
        High = _high;
        layer = _layer;
        liveTime = _liveTime;
        playerTra = tra;
    }
    private void Awake()
    {
        // The reference is kept so that Update can destroy the ball once the spawner is destroyed.
        // Detaching lets the ball move in world space on its own.
        parent = transform.parent;
        transform.parent = null;
    }
    protected virtual void Start()
    {
        if (GetComponent<SpriteRenderer>() != null)
        {
            sprite = GetComponent<SpriteRenderer>();
        }
        else
        {
            // If the root has no SpriteRenderer, the first child must carry one.
            sprite = transform.GetChild(0).GetComponent<SpriteRenderer>();
        }
        if (sprite != null)
        {
            // layer - 1 draws the ball behind anything on the owner's layer. EnemyGhost passes
            // layer + 1, so its ball ends up on the ghost's own layer.
            sprite.sortingOrder = layer - 1;
        }
    }
    protected virtual void Update()
    {
        if (parent == null)
        {
            Destroy(gameObject);
        }
        DestoryTimeLive();
    }
    public void DestoryTimeLive()
    {
        // The countdown uses frame time, so a lifetime of 5 removes the ball about 5 s after it
        // spawns.
        liveTime -= Time.deltaTime;
        if (liveTime <= 0)
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// The player is hit whether or not isDes is set. With isDes, the ball is destroyed on hitting
    /// the player or an object on layer 12 or 14; any other object lets it pass.
    /// </summary>
    protected void Attack(Collider2D collision, bool isDes = false)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            collision.gameObject.GetComponent<PlayerFather>().Hit(power, acc, transform, Force, High, false, true, true, true);
            if (isDes)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            if (isDes == true)
            {
                if (collision.gameObject.layer == 14 || collision.gameObject.layer == 12)
                {
                    Destroy(gameObject);
                }
            }
        }
    }
}
