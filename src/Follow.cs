/*
 * Boss that, once intBoss is gone, hops at a fixed rate, homes in on the player while airborne and
 * faces the player by flipping its scale. Landing on Ground allows the next hop. Bullets lower its
 * health by the shared Lanzamiento.damage. A player more than one unit above its center stomps it
 * for 10, while any other player contact knocks the player back and costs them the
 * EnemyManager.DamageMon value. At zero health it removes Rock and healthB, spawns Death and adds
 * scoreValue to the Coin score.
 */
using UnityEngine;

using UnityEngine.UI;

public class Follow : MonoBehaviour
{

    private GameObject player;
    public float upSpeed;
    public float speed;
    public bool onGround;
    Rigidbody2D rb;
    float nextJump;
    public float rateJump;
    private Animator anim;

    public int enemyHealth;

    public Coin scoreManager;
    float nextAtack;

    public float rateAtack;

    public GameObject intBoss;

    public Slider HealthBar;
    public GameObject healthB;

    public GameObject Rock;


    public GameObject Death;

	public int scoreValue = 10;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        onGround = true;
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        scoreManager = FindObjectOfType<Coin>();//obtenemos la referencia del script
    }


    // Update is called once per frame
    void Update()
    {
        HealthBar.value = enemyHealth;
    }

    void FixedUpdate()
    {

        // The boss stays idle until the intBoss object is destroyed, since a destroyed Unity
        // object compares equal to null.
        if (intBoss == null)
        {

            //brincos aleatorios
            if (Time.time > nextJump)
            {
                // The timer restarts even when the boss is airborne, so a missed hop waits a full
                // rateJump.
                nextJump = Time.time + rateJump;
                if (onGround == true)
                {
                    rb.velocity = new Vector3(0, upSpeed, 0);
                    onGround = false;
                    anim.SetBool("Jump", true);
                }
            }


            //comportamiento de persecucion en el aire
            if (onGround == false)
            {
                // The chase only happens in the air; on the ground the boss stays put between
                // hops.
                transform.position = Vector3.MoveTowards(transform.position, player.transform.position, speed * Time.deltaTime);
            }



            //cambio de escala para que regrese su escala cuando cambie su direccion
            if (player.transform.position.x < transform.position.x)
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }
            else if (player.transform.position.x > transform.position.x)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }



        }

    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("Ground"))
        {
            anim.SetBool("Jump", false);
            onGround = true;
        }
    }

    // Cuando chocas con el tag "Bullet" entonces saltas o mueres


    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Bullet")
        {

            enemyHealth -= Lanzamiento.damage;

            if (enemyHealth <= 0)
            {
                Destroy(Rock);
                Instantiate(Death, transform.position, transform.rotation);
                Destroy(gameObject);

               scoreManager.score += scoreValue;
		Destroy (healthB);

            }
        }


        // Chocas con el frente del enemigo
        // Le restas vida y el te manda 1 punto arriba


        if (coll.gameObject.tag == "Player")
        {
            float offset = 1f;

            // Stomp example: with the boss at y=2, a player at y=3.5 gives 3 < 3.5 and counts as a
            // stomp, while a player at y=2.8 falls to the else branch. During the rateAtack
            // cooldown even a stomp takes the else branch.
            if (transform.position.y + offset < coll.transform.position.y && Time.time > nextAtack)
            {
                nextAtack = Time.time + rateAtack;
                coll.SendMessage("EnemyJump");
                enemyHealth -= 10;
                if (enemyHealth <= 0)
                {
                    Destroy(Rock);
                    Instantiate(Death, transform.position, transform.rotation);
                    Destroy(gameObject);

                   scoreManager.score += scoreValue;
		    Destroy (healthB);
                }


            }
            else
            {   //el jugador resibe knockback
                coll.SendMessage("EnemyKnockBack", transform.position.x);
                //el jugador pierde vida
                coll.GetComponent<PlayerManager>().HPP -= gameObject.GetComponentInChildren<EnemyManager>().DamageMon;
            }

        }

    }
}
