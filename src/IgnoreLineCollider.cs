/*
 * After first contact with a "Line"-tagged object, collisions between that line's collider and
 * this object's Collider2D are ignored from then on.
 */
using UnityEngine;

public class IgnoreLineCollider : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D col){
        if(col.gameObject.tag == "Line"){
            Physics2D.IgnoreCollision(col.collider, GetComponent<Collider2D>());
        }
    }
}
