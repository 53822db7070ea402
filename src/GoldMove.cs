/*
 * Coin pickup: after one second it makes its child collider a trigger and starts flying. It
 * follows a quadratic Bezier from where it lay, through a random control point within 5 units, to
 * the player. The flight takes one second, and the coin destroys itself once within 0.1 units of
 * the player.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class GoldMove : MonoBehaviour
{
    public float Y_Speed = 5f;
    public float X_Speed = 2.5f;
    public bool isFly;
    public Transform targetPos;
    public Vector3 startPos;
    public Vector3 midPos;
    public float t;

    private void Start()
    {
        Y_Speed = Random.Range(5.5f, 10f);
        X_Speed = Random.Range(-2.5f, 2.5f);
        StartCoroutine(Fly());
    }

    IEnumerator Fly()
    {
        yield return new WaitForSeconds(1);
        isFly = true;
        transform.GetChild(0).GetComponent<Collider2D>().isTrigger = true;
        startPos = transform.position;
        // insideUnitSphere can return any z, so z is zeroed to keep the curve in the 2D plane.
        midPos = startPos + Random.insideUnitSphere * 5;
        midPos.z = 0;
        targetPos = ManagerFather.instance.player.transform;
    }

    private void Update()
    {
        if (isFly)
        {
            t += Time.deltaTime;
            if (t >= 1) t = 1;
            // The end point is read from the player every frame, so the curve bends toward a
            // moving player; at t = 1 the coin sits on the player and is destroyed.
            transform.position = MoveBezier(startPos, midPos, targetPos.position, t);
            if(Vector3.Distance(transform.position, targetPos.position) <= 0.1f)
            {
                Destroy(gameObject);
            }
        }
    }

    public Vector3 MoveBezier(Vector3 p0, Vector3 p1, Vector3 p2, float t)
    {
        // Quadratic Bezier: t = 0 gives p0, t = 1 gives p2, and t = 0.5 gives 0.25·p0 + 0.5·p1 +
        // 0.25·p2.
        return (1 - t) * (1 - t) * p0 + (1 - t) * t * 2 * p1 + t * t * p2;
    }
}
