/*
 * Drives a boss that, while enemyAtack is on and its timer has passed, jumps, homes in on the
 * player while airborne and drops three Objeto copies above the player before waiting Rate
 * seconds. Bullet hits subtract the shared Lanzamiento.damage from its health, which is copied to
 * a slider every frame; at zero it adds scoreValue to the Coin score and removes itself and its
 * bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class CicloScript : MonoBehaviour
{
    public float speed;
    public bool onGround;

    private GameObject player;
    
    public GameObject Objeto;
    public float Rate;
    private float Next;
    public float altura;

    private Animator anim;
    public int enemyHealth; //Vida del Boss
    public int scoreValue = 10;
    public Coin scoreManager; //Puntuación del sprite Coin
    public Slider HealthBar; //Barra de vida del Boss
    public GameObject healthB;
    public bool enemyAtack;

    private Rigidbody2D rb;
    public float upSpeed;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player"); //Busca al objeto Player
        anim = GetComponent<Animator>();
        scoreManager = FindObjectOfType<Coin>();
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        HealthBar.value = enemyHealth; //Vida del Boss
        if (Time.time > Next && enemyAtack ==true)
        {
            // A grounded boss jumps and, in the same frame, falls into the airborne branch below,
            // because onGround has just been cleared.
            if (onGround)
            {
                rb.velocity = new Vector3(0f, upSpeed, 0);
                onGround = false;
                anim.SetBool("Attackj2", true);
            }
            if (!onGround)
            {
                transform.position = Vector3.MoveTowards(transform.position, player.transform.position, speed * Time.deltaTime);
                anim.SetBool("Attackj2", false);
                // The volley waits one second past Next; e.g. with Rate 3, a volley at t=5 sets
                // Next to 8, so the boss jumps and chases from t=8 and fires again just after t=9.
                if (Time.time > Next + 1f)
                {
                    Next = Time.time + Rate;
                    Instantiate(Objeto, new Vector2(player.transform.position.x, player.transform.position.y + altura), player.transform.rotation);
                    Instantiate(Objeto, new Vector2(player.transform.position.x + 3f, player.transform.position.y + altura), player.transform.rotation);
                    Instantiate(Objeto, new Vector2(player.transform.position.x - 3f, player.transform.position.y + altura), player.transform.rotation);
                }
            }
        }
        else
        {
            anim.SetBool("Attackj2", false);
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Bullet")
        {
            enemyHealth = enemyHealth - Lanzamiento.damage;
            if (enemyHealth <= 0)
            {
                // Destroy takes effect at the end of the frame, so the score and health bar lines
                // after it still run.
                Destroy(gameObject);
                scoreManager.score = scoreManager.score + scoreValue;
                Destroy(healthB);
            }
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("Ground"))
        {
            anim.SetBool("Attackj2", false);
            onGround = true;
        }
    }
}
