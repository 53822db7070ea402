/*
 * A projectile that rises from below its target. Start places it at the target's x and y = -10,
 * records the target's height and picks a random sprite. Update then climbs at 5 units/s until it
 * reaches that height, and it hits on trigger contact.
 */
using UnityEngine;

public class PaoPao : EnemyBallFather
{
    public Sprite[] image=new Sprite[5];
    private readonly float speed = 5f;
    private float y ;
    protected override void Start()
    {
        base.Start();
        // This reads playerTra as given to SetData, so the spawner has to pass a target before
        // Start runs.
        transform.position = new Vector3(playerTra.position.x, -10f, 0f);
        y = playerTra.position.y;
        // base.Start has already found the sprite renderer. The int overload picks an index from 0
        // to Length - 1.
        sprite.sprite = image[Random.Range(0,image.Length)];
    }
    protected override void Update()
    {
        base.Update();
        if (transform.position.y < y)
            transform.position += new Vector3(0, speed * Time.deltaTime, 0);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Attack(collision, true);
    }
}
