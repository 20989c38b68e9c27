/*
 * Runs a boss with two modes that share the nextAtack timer. In range it jump-chases the player,
 * dropping three Objeto copies above them on each takeoff. A bullet hit starts a coroutine that,
 * after tiempo seconds, turns on ranged mode, which fires ShootEnemy every rateAtack seconds.
 * Coming within visionRadius, or reaching five shots, ends ranged mode and stops the coroutine.
 * Damage and player contact follow the same rules as the other jumping bosses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DragoEnemy : MonoBehaviour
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

    /// <summary>
    /// This one timer paces both shots and stomps, so a recent shot can turn a stomp into a
    /// knockback.
    /// </summary>
    private float nextAtack = 1.1f;
    public float rateAtack;

    public float yOffset;
    public float visionRadius;
    public bool Atack2;

    public GameObject ShootEnemy;
    public Transform ShootEnemyPosition;

    public GameObject Objeto;
    public float altura;
    public int shotCount;

    public Slider HealthBar; //Barra de vida

    public GameObject healthB;

    public GameObject Rock;

    public float tiempo = 1.1f;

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
        if (player)
        {
            float distance = Vector3.Distance(player.transform.position, transform.position);

            // While the player is in range, this block runs every physics step: it clears ranged
            // mode and stops the coroutine, so shots only come from outside the radius. After five
            // shots it runs once, even out of range, because shotCount is then reset. Ranged mode
            // stays off until another bullet hit.
            if (distance < visionRadius || shotCount >= 5)
            {
                Atack2 = false;
                anim.SetBool("Atack2", false);
                StopCoroutine("corutina");
                shotCount = 0;
                if (Time.time > nextJump)
                {
                    nextJump = Time.time + rateJump; 
                    if (onGround)
                    {
                        rb.velocity = new Vector3(0f, upSpeed, 0);
                        onGround = false;
                        anim.SetBool("Jump", true);
                        // Drops appear at the player's x and at x±4, all altura above the player;
                        // e.g. a player at (10, 2) with altura 6 gives (10,8), (14,8) and (6,8).
                        Instantiate(Objeto, new Vector2(player.transform.position.x, player.transform.position.y + altura), player.transform.rotation);
                        Instantiate(Objeto, new Vector2(player.transform.position.x + 4, player.transform.position.y + altura), player.transform.rotation);
                        Instantiate(Objeto, new Vector2(player.transform.position.x - 4, player.transform.position.y + altura), player.transform.rotation);
                    }
                }
                if (!onGround)
                {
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
            
            // With rateAtack 0.5, five shots go out about 0.5 s apart, and the reset above then
            // clears Atack2 on the next physics step.
            if (Atack2 && Time.time > nextAtack && shotCount <= 5)
            {
                nextAtack = Time.time + rateAtack;
                Instantiate(ShootEnemy, ShootEnemyPosition.position, ShootEnemyPosition.rotation);
                shotCount++;
                if (shotCount >= 5)
                {
                    anim.SetBool("Atack2", false);
                }
            }
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("Ground") || coll.gameObject.CompareTag("Ground2"))
        {
            anim.SetBool("Jump", false);
            onGround = true;
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Bullet")
        {
            
            enemyHealth = enemyHealth - Lanzamiento.damage;
            anim.SetBool("Atack2", true);
            // Each bullet hit starts another run of the coroutine and turns the Atack2 animation
            // on, even while ranged mode is already active.
            StartCoroutine("corutina", tiempo);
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
                coll.GetComponent<PlayerManager>().HPP -= GetComponentInChildren<EnemyManager>().DamageMon;
            }
        }
    }

    public void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, visionRadius);
    }

    /// <summary>
    /// The coroutine turns to face the player once, then sets Atack2 every tiempo seconds for as
    /// long as it runs; it waits on the tiempo field.
    /// </summary>
    IEnumerator corutina(float t)
    {
        if (player.transform.position.x < this.transform.position.x)
        {
            this.transform.localScale = new Vector3(-1, 1, 1);
        }
        else if (player.transform.position.x > this.transform.position.x)
        {
            this.transform.localScale = new Vector3(1, 1, 1);
        }
        while (true)
        {
            yield return new WaitForSeconds(tiempo);
            Atack2 = true;
        }
    }
}
