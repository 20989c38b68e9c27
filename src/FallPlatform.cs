/*
 * Platform that starts falling fallDelay seconds after the player touches it. It returns to its
 * start position, kinematic and solid again, respawnDelaey seconds after that. Each touch
 * schedules another pair of Invoke calls.
 */
using UnityEngine;

public class FallPlatform : MonoBehaviour
{
    Rigidbody2D rb2d;
    BoxCollider2D bc2d;
    Vector3 start;

    bool Dest;

    public float fallDelay = 1f;
    public float respawnDelaey = 5f;

    // Use this for initialization
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        bc2d = GetComponent<BoxCollider2D>();
        start = transform.position;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("Player"))
        {
            Invoke("Fall", fallDelay);
            Invoke("Respawn", fallDelay + respawnDelaey);
        }
    }

    void Fall()
    {
        // As a trigger it no longer blocks anything, so it can drop through other colliders.
        rb2d.isKinematic = false;
        bc2d.isTrigger = true;
    }

    void Respawn()
    {
        transform.position = start;
        rb2d.isKinematic = true;
        rb2d.velocity = Vector3.zero;
        bc2d.isTrigger = false;
    }
}
