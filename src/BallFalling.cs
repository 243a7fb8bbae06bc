/*
 * Gives the ball normal gravity (scale 1) once its CircleCollider2D touches the assigned box
 * collider. It is checked every frame and never set back.
 */
using UnityEngine;

public class BallFalling : MonoBehaviour
{

    public BoxCollider2D col;

    // Start is called before the first frame update
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {
        //wenn das Ball-Bild die BocBox berührt, Kollision soll bleiben
        if (col.IsTouching(GetComponent<CircleCollider2D>()))
        {
            GetComponent<Rigidbody2D>().gravityScale = 1;
        }

    }
}
