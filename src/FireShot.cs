/*
 * A projectile that moves vertically at Speed. When it touches ground or the player, it spawns
 * Objeto at its spot and destroys itself. A player also gets a knock-back message with the
 * projectile's x position.
 */
using UnityEngine;

public class FireShot : MonoBehaviour
{
    public float Speed;
    private Rigidbody2D bullet;
    public GameObject Objeto;
    // Start is called before the first frame update
    void Start()
    {
        bullet = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is set again every frame, so gravity and bounces never change the path. A
        // negative Speed moves it downward.
        bullet.velocity = new Vector2(0, Speed);
    }

    public void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Ground")
        {

            Instantiate(Objeto, this.transform.position, this.transform.rotation);
            Destroy(gameObject);

        }

        if (coll.tag == "Player")
        {
            // SendMessage logs an error if nothing on the player has an EnemyKnockBack method.
            coll.SendMessage("EnemyKnockBack", transform.position.x);
            Instantiate(Objeto, this.transform.position, this.transform.rotation);
            Destroy(gameObject);
        }

    }
}
