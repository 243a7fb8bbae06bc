/*
 * Gravity zone: while the player touches it, global Physics2D gravity becomes Direction. Each
 * frame, if the player touches no object tagged "andereGravitation", gravity goes back to (0,
 * -9.81).
 */
using UnityEngine.UI;
using UnityEngine;

public class GravitationsRichtung : MonoBehaviour
{
    public Vector2 Direction;
    public Collider2D player;


    public static bool gravitationsveraenderung;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        gravitationsveraenderung = false;
        GameObject[] andereGravitationen = GameObject.FindGameObjectsWithTag("andereGravitation");

        if (player.GetComponent<Collider2D>().IsTouching(GetComponent<Collider2D>()))
        {
            Physics2D.gravity = Direction;
        }

        foreach (GameObject GravBar in andereGravitationen)
        {
            if (player.GetComponent<Collider2D>().IsTouching(GravBar.GetComponent<Collider2D>()))
            {
                gravitationsveraenderung = true;
            }
        }

        // This runs after the zone's own assignment, so Direction only lasts past this frame when
        // the player also touches a tagged object.
        if (!gravitationsveraenderung)
        {
            Physics2D.gravity = new Vector2(0, -9.81f);
        }
    }
}
