/*
 * Runs a jumping enemy that only acts while the player is within visionRadius: every rateJump
 * seconds it leaps if grounded, moves toward the player while airborne, and turns to face them.
 * Each landing on Ground spawns five Objeto copies around the player's x at heights set by altura.
 * Bullets, and the player landing on top, both cost it health and end in the same cleanup and
 * score award; side contact knocks the player back and costs them health.
 */
using UnityEngine;
using UnityEngine.UI;

public class CicloScrpit2 : MonoBehaviour
{
    private GameObject player;
    public float upSpeed;
    public float speed;
    public bool onGround;

    private Rigidbody2D rb;
    private float nextJump;
    public float rateJump;
    private Animator anim;

    public int enemyHealth;
    public int scoreValue = 10;
    public Coin scoreManager;

    private float nextAtack;
    public float rateAtack;

    public float yOffset;
    public float visionRadius;

    public GameObject Objeto;
    public float altura;

    public Slider HealthBar; //Barra de vida

    public GameObject healthB;

    public GameObject Rock;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        onGround = true;
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();

        scoreManager = FindObjectOfType<Coin>();
    }

    void Update()
    {
        HealthBar.value = enemyHealth;
    }

    private void FixedUpdate()
    {
        // This test fails once the player object has been destroyed, which stops the whole chase.
        if (player)
        {
            float distance = Vector3.Distance(player.transform.position, transform.position);

            if (distance < visionRadius)
            {
                if (Time.time > nextJump)
                {
                    // The next jump is scheduled even while airborne, so a jump missed in the air
                    // waits a full rateJump again.
                    nextJump = Time.time + rateJump;
                    if (onGround)
                    {
                        rb.velocity = new Vector3(0f, upSpeed, 0);
                        onGround = false;
                        anim.SetBool("Attackj2", true);     
                    }
                }
                if (!onGround)
                {
                    // Inside FixedUpdate, Time.deltaTime gives the fixed step, so speed is in
                    // units per second.
                    transform.position = Vector3.MoveTowards(transform.position, player.transform.position, speed * Time.deltaTime);
                }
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
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("Ground"))
        {

            anim.SetBool("Attackj2", false);
            onGround = true;                  
            // Only x follows the player, while y comes straight from altura; e.g. a player at x=10
            // gets drops at x 6, 8, 10, 12 and 14, at heights altura, altura-3, altura, altura-3.5
            // and altura-0.5.
            Instantiate(Objeto, new Vector2(player.transform.position.x, altura), player.transform.rotation);
            Instantiate(Objeto, new Vector2(player.transform.position.x + 4, altura - .5f), player.transform.rotation);
            Instantiate(Objeto, new Vector2(player.transform.position.x - 4, altura), player.transform.rotation);
            Instantiate(Objeto, new Vector2(player.transform.position.x + 2, altura - 3.5f), player.transform.rotation);
            Instantiate(Objeto, new Vector2(player.transform.position.x - 2, altura - 3), player.transform.rotation);
            
        }               
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Bullet")
        {
            enemyHealth = enemyHealth - Lanzamiento.damage;
            if (enemyHealth <= 0)
            {
                Destroy(healthB);
                Destroy(Rock);
                Destroy(gameObject);
                scoreManager.score = scoreManager.score + scoreValue;
            }
        }
        if (coll.gameObject.tag == "Player")
        {
            // A stomp needs the player to be more than yOffset above this object and the nextAtack
            // time to have passed. Any other touch falls to the knockback branch, including a
            // stomp during the cooldown.
            if (transform.position.y + yOffset < coll.transform.position.y && Time.time > nextAtack)
            {
                nextAtack = Time.time + rateAtack;
                coll.SendMessage("EnemyJump");
                enemyHealth = enemyHealth - 10;
                if (enemyHealth <= 0)
                {
                    Destroy(healthB);
                    Destroy(Rock);
                    Destroy(gameObject);
                    scoreManager.score = scoreManager.score + scoreValue;
                }
            }
            else
            {
                coll.SendMessage("EnemyKnockBack", transform.position.x);
                // The damage comes from an EnemyManager on this object or a child, and is
                // subtracted straight from the player's PlayerManager HPP.
                coll.GetComponent<PlayerManager>().HPP -= GetComponentInChildren<EnemyManager>().DamageMon;
            }
        }
    }

    public void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, visionRadius);
    }
}
