/*
 * While this object's collider touches the player, the player's Rigidbody2D is moved to Ziel's
 * position every frame. Its velocity is kept and the z value is dropped.
 */
using UnityEngine;

public class Teleport : MonoBehaviour
{
    public GameObject Player;
    public GameObject Ziel;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<Collider2D>().IsTouching(Player.GetComponent<Collider2D>()))
        {
            Player.GetComponent<Rigidbody2D>().position = Ziel.GetComponent<Transform>().position;
        }
    }
}
