/*
 * Player projectile that launches in the direction the player faces and spins while flying. It is
 * destroyed bulletLife seconds after its first frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Lanzamiento : MonoBehaviour
{
    public GameObject player;
    private Transform playerTrans;

    private Rigidbody2D bulletRB;

    public float bulletSpeed;
    public float bulletA ;
	public float bulletLife ;
    public GameObject Explosion;

    /// <summary>
    /// Static, so each bullet's Awake overwrites it with its own damageRef, and every enemy reads
    /// the value from the most recently created bullet.
    /// </summary>
    public static int damage;

    public int damageRef;


    // Use this for initialization
    void Awake()
    {
        damage = damageRef;
        bulletRB = GetComponent<Rigidbody2D>();
        player = GameObject.FindGameObjectWithTag("Player");
        playerTrans = player.transform;
    }

    // Use this for initialization
    void Start()
    {
        // A positive x scale on the player means the bullet goes right; zero or negative sends it
        // left and mirrors its sprite.
        if (playerTrans.localScale.x > 0)
        {
            bulletRB.velocity = new Vector2(bulletSpeed, bulletA);
            transform.localScale = new Vector3(1, 1, 1);

        }
        else
        {
            bulletRB.velocity = new Vector2(-bulletSpeed, bulletA);
            transform.localScale = new Vector3(-1, 1, 1);

        }

    }

    // Update is called once per frame
    void Update()
    {

        if (playerTrans.localScale.x > 0)
        {
            transform.Rotate(new Vector3(0, 0, -180) * Time.deltaTime);
        }
        else
        {
            transform.Rotate(new Vector3(0, 0, 180) * Time.deltaTime);
        }
	Destroy (gameObject, bulletLife);
    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Platform" || coll.tag == "Ground" || coll.tag == "Enemy" || coll.tag == "Enemy2" || coll.tag == "Ground2")
        {
            GetComponent<AudioSource>().Play();

            // Hiding the sprite and disabling the collider stops further hits while the object
            // stays alive until its scheduled destroy.
            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;
            Instantiate(Explosion, transform.position, transform.rotation);




        }
    }
}
