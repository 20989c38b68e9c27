/*
 * A bullet that chooses its horizontal direction once, in Start, moving at bulletSpeed toward the
 * side where the player was and mirroring its sprite to match. Touching ground or the player
 * spawns Objeto at its position and destroys the bullet.
 */
using UnityEngine;

public class ShootEnemy : MonoBehaviour
{
    private Rigidbody2D bullet;
    private GameObject player;
    public float bulletSpeed;
    public GameObject Objeto;
    private void Awake()
    {
        // Awake caches the references before Start reads the player's position.
        bullet = GetComponent<Rigidbody2D>();
        player = GameObject.FindGameObjectWithTag("Player");
    }
    // Start is called before the first frame update
    void Start()
    {
        if (player.transform.position.x > transform.position.x)
        {
            bullet.velocity = new Vector2(bulletSpeed, 0);
            transform.localScale = new Vector3(1f, 1f, 1f);
            
        }
        else
        {
            bullet.velocity = new Vector2(-bulletSpeed, 0);
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.tag == "Ground")
        {
            Instantiate(Objeto,transform.position, transform.rotation);
            Destroy(gameObject);
        }
        if(coll.tag == "Player")
        {
            // Passes the bullet's x to the player's EnemyKnockBack handler.
            coll.SendMessage("EnemyKnockBack",transform.position.x);
            Instantiate(Objeto, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
