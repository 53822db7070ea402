/*
 * Spawns random props from GameManager's Prop list one second after starting, then destroys itself
 * a second later. Awake detaches the object and finds the spawn point before Start runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Box : TreasureFather
{
    private Transform point;
    private void Awake()
    {
        cd = 90;
        // Detaching keeps the box where it is if its former parent moves or is destroyed.
        transform.parent = null;

        point = transform.Find("sprite");
    }
    IEnumerator Start()
    {
        yield return new WaitForSeconds(1);
        int r = 0;
        // The prop count grows with lv: lv 3 gives (int)1.5 + 1 = 2 props.
        for (int i = 0; i < (int)(lv * 0.5f)+1; i++)
        {
            r = Random.Range(0, GameManager.vars.Prop.Count);
            GameObject r1 = Instantiate(GameManager.vars.Prop[r], point.position, Quaternion.identity);
            // The random sideways push scatters the props.
            r1.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-70, 70),100f));
            Destroy(r1,20);
        }
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }

}
