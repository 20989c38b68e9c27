/*
 * Keeps the parent player's grounded flag in step with what this collider touches. Ground tags set
 * the flag while touching and clear it on leaving. Platforms do the same, and also make the player
 * a child of the platform so it is carried along, then release it on exit.
 */
using UnityEngine;

public class CheckGround : MonoBehaviour
{
    private PlayerController player;
    private Rigidbody2D rb2d;

    // Start is called before the first frame update
    void Start()
    {
        player = GetComponentInParent<PlayerController>();
        rb2d = GetComponentInParent<Rigidbody2D>();
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Platform")
        {
            // Velocity is cleared only on the first platform contact; ground tags never reset it.
            rb2d.velocity = new Vector3(0, 0, 0);
            player.transform.parent = coll.transform;
            player.grounded = true;
        }
    }

    void OnCollisionStay2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Ground" || coll.gameObject.tag == "Ground2")
        {
            player.grounded = true;
        }
        if (coll.gameObject.tag == "Platform")
        {
            player.transform.parent = coll.transform;
            player.grounded = true;
        }
    }

    void OnCollisionExit2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Ground" || coll.gameObject.tag == "Ground2")
        {
            player.grounded = false;
        }
        if (coll.gameObject.tag == "Platform")
        {
            player.transform.parent = null;
            player.grounded = false;
        }
    }
}
