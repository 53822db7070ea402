/*
 * Moves a projectile from pointA to pointB along a ballistic arc that lasts `time` seconds, and
 * damages the player through the base Attack on trigger contact. Start works out the launch
 * velocity once, and FixedUpdate then adds a gravity term that grows with elapsed time.
 */
using UnityEngine;

public class BeerBall : EnemyBallFather
{
    public Transform pointA;
    public Transform pointB;
    private Vector3 speed;
    public float time = 2;
    private Vector3 Gravity;
    float g = -10;
    private float dTime;
    protected override void Start()
    {
        base.Start();
        transform.position = pointA.position;
        if (pointB != null)
        {
            // The vertical speed is chosen so that, under acceleration g, the ball reaches
            // pointB's height after `time`: vy = dy/t - 0.5·g·t. For example, dy = 0, t = 2 and g
            // = -10 give vy = 10, so the ball rises and comes back to the same height after 2 s.
            speed = new Vector3((pointB.position.x - pointA.position.x) / time, (pointB.position.y - pointA.position.y) / time - 0.5f * g * time, (pointB.position.z - pointA.position.z) / time);
        }
        Gravity = Vector3.zero;
    }
    private void FixedUpdate()
    {
        // dTime builds up elapsed time, so Gravity.y = g·t. Translating by that each step adds up
        // to the 0.5·g·t² drop that the launch speed in Start assumes.
        Gravity.y = g * (dTime += Time.fixedDeltaTime);
        transform.Translate(speed * Time.fixedDeltaTime);
        transform.Translate(Gravity * Time.fixedDeltaTime);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Attack(collision, true);
    }

}
