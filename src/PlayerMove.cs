/*
 * Moves its object horizontally at one world unit per second, rightward by default or leftward
 * when toRight is false, in which case Start mirrors it with a negative x scale.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerMove : MonoBehaviour
{
    public bool toRight = true;
    void Start()
    {
        if(!toRight)
        transform.localScale = new Vector3(-1, 1, 1);
    }

    // Update is called once per frame
    void Update()
    {
        if(toRight)
         transform.position += new Vector3(Time.deltaTime, 0, 0) ;
        else
        transform.position += new Vector3(-Time.deltaTime, 0, 0);

    }
}
