/*
 * Camera follow for a 2D scene: each LateUpdate it eases toward the player, with x and y clamped
 * to the limits set by SetCamPosLimit and z fixed at -10. NewFallow switches the target to another
 * transform for a given number of seconds, after which the player is followed again.
 */
using UnityEngine;


public class CameraFallow : MonoBehaviour
{
    public Transform target;
    public Transform player;
    public float smoothing;
    public Vector2 minPosition;
    public Vector2 maxPosition;

    Transform obj;
    float time;
    public bool newFallow;
    float fallowTime;

    private void LateUpdate()
    {
        if (player != null && !newFallow)
        {
            if (transform.position != player.position)
            {
                Vector3 targetPos = player.position;
                targetPos.z = -10;

                targetPos.x = Mathf.Clamp(targetPos.x, minPosition.x, maxPosition.x);
                targetPos.y = Mathf.Clamp(targetPos.y, minPosition.y, maxPosition.y);

                // Lerp with a fixed fraction per frame: with smoothing 0.1 the camera closes 10%
                // of the remaining gap each frame, so the easing speed depends on frame rate.
                transform.position = Vector3.Lerp(transform.position, targetPos, smoothing);
            }
        }
        if (newFallow)
        {
            // The timer runs down before the null check below, so a destroyed target only freezes
            // the camera until the time is up.
            fallowTime -= Time.deltaTime;
            if(fallowTime <= 0)
            {
                // The camera still moves toward obj on this last frame; following the player
                // resumes on the next.
                newFallow = false;
            }
            if (obj == null) return;
            if (transform.position != obj.position)
            {
                Vector3 targetPos = obj.position;
                targetPos.z = -10;

                targetPos.x = Mathf.Clamp(targetPos.x, minPosition.x, maxPosition.x);
                targetPos.y = Mathf.Clamp(targetPos.y, minPosition.y, maxPosition.y);

                transform.position = Vector3.Lerp(transform.position, targetPos, smoothing);
            }
        }
    }

    public void FindPlayer(GameObject playertra)
    {
        player=playertra.transform;
    }

    public void NewFallow(Transform g,float t)
    {
        newFallow = true;
        obj = g;
        time = t;
        fallowTime = time;
    }

    public void SetCamPosLimit(Vector2 minpos, Vector2 maxpos)
    {
        minPosition = minpos;
        maxPosition = maxpos;
    }

}
