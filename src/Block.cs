/*
 * A block that drops a set time after a body on layer 0 rests on top of it. When it hits ground it
 * spawns a break effect and hides itself. After a delay it returns to its start position, frozen
 * in place, ready to fall again.
 */
using UnityEngine;

public class Block : MonoBehaviour
{
    public float Resp = 5f;
    public float Fall = 2f;
    Rigidbody2D rig;
    public float yOffS;
    public GameObject RockDestroy;
    private Vector3 posI;
    private SpriteRenderer spriteR;
    private BoxCollider2D boxC2D;
    // Start is called before the first frame update
    void Start()
    {
        rig = GetComponent<Rigidbody2D>();
        spriteR = GetComponent<SpriteRenderer>();
        boxC2D = GetComponent<BoxCollider2D>();
        // Captured once, so every Respawn puts the block back at the spot it had when the scene
        // began.
        posI = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }
    void OnCollisionStay2D(Collision2D other)
    {
        if(other.gameObject.layer == 0)
        {
            // Only a body whose pivot is more than yOffS above the block's pivot starts the fall,
            // so contact from the side does not. Each physics step of contact schedules another
            // invokeFall.
            if(transform.position.y + yOffS < other.transform.position.y)
            {
                Invoke("invokeFall", Fall);
            }
        }

        if (other.gameObject.tag == "Ground" || other.gameObject.tag == "Ground2")

        {
            Instantiate(RockDestroy, this.transform.position, this.transform.rotation);
            spriteR.enabled = false;
            boxC2D.enabled = false;
            // The block is hidden and its collider turned off, not destroyed, so Respawn can bring
            // the same object back after Resp seconds.
            Invoke("Respawn", Resp);

        }
    }
    public void Respawn()
    {
        rig.bodyType = RigidbodyType2D.Static;
        transform.position = posI;
        spriteR.enabled = true;
        boxC2D.enabled = true;
    }
    public void invokeFall()
    {
        rig.bodyType = RigidbodyType2D.Dynamic;
        rig.gravityScale = 1f;
    }
}
