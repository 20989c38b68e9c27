/*
 * Stomp zone that damages a Tyranosaur found in the scene at Start.
 */
using UnityEngine;

public class JumpHealth : MonoBehaviour
{

    public Tyranosaur HP;
    public int Daño;

    // Use this for initialization
    void Start()
    {
        HP = FindObjectOfType<Tyranosaur>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs every physics step while the player stays in contact and more than one unit above, so a
    /// lingering player can deal Daño repeatedly.
    /// </summary>
    void OnCollisionStay2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            float offset = 1f;

            if (transform.position.y + offset < coll.transform.position.y)
            {
                coll.gameObject.SendMessage("EnemyJump");
                HP.GetComponent<Tyranosaur>().enemyHealth -= Daño;
            }

        }

    }
}
