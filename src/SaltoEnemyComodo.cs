/*
 * A jumping enemy that hops every rateJump seconds while the player is within visionRadius, drifts
 * toward the player only while airborne, and flips its x scale to face them. A bullet hit starts
 * corutina, which sets Atack2 after tiempo seconds, and Atack2 lets it fire ShootEnemy while the
 * player is outside the radius. Touching the player either counts as a stomp or hurts the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SaltoEnemyComodo : MonoBehaviour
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
    public Coin scoreManager;
    public float rateAtack;
    public float yOffset;
    public float visionRadius;
    public bool Atack2;
    public GameObject ShootEnemy;
    public Transform ShootEnemyPosition;
    public AudioClip SmashAudio;
    public int scoreValue = 10;
    /// <summary>
    /// Starts at 1.1, so no shot or stomp can happen in the first 1.1 seconds; shooting and stomps
    /// share this cooldown.
    /// </summary>
    private float nextAtack = 1.1f;
    public float tiempo=1.1f;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        onGround = true;
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        scoreManager = FindObjectOfType<Coin>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {
        if (player)
        {
            float distancia = Vector3.Distance(player.transform.position, transform.position);
            if (distancia < visionRadius)
            {
                Atack2 = false;
                anim.SetBool("Atack2",Atack2) ;
                // Every physics step inside the radius clears Atack2 and cancels the countdown, so
                // shots only fire while the player is farther than visionRadius.
                StopCoroutine("corutina");
               
                if (Time.time > nextJump)
                {
                    // The timer advances even when airborne: with rateJump 2 and a check at 5.0 s,
                    // the next jump check is at 7.0 s whether or not this one jumped.
                    nextJump = Time.time + rateJump;
                    if (onGround)
                    {
                        rb.velocity = new Vector3(0, upSpeed, 0);
                        onGround = false;
                        anim.SetBool("Jump", true);
                    }

                }
                // The enemy only chases mid-jump, and MoveTowards moves it at most speed times the
                // frame delta toward the player.
                if (!onGround)
                {

                    transform.position = Vector3.MoveTowards(transform.position, player.transform.position, speed * Time.deltaTime);

                }
                if (player.transform.position.x < transform.position.x)
                {
                    transform.localScale = new Vector3(-1f, 1f, 1f);

                }
                else if (player.transform.position.x > transform.position.x)
                {
                    transform.localScale = new Vector3(1f, 1f, 1f);
                }
            }
            if ( Atack2 == true)
            {
                if (Time.time > nextAtack)
                {
                    nextAtack = Time.time + rateAtack;
                    Instantiate(this.ShootEnemy, ShootEnemyPosition.position, ShootEnemyPosition.rotation);



                }

            }
            
        }
    }
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("Ground"))
        {
            anim.SetBool("Jump", false);
            onGround = true;
        }
    }
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Bullet")
        {
            enemyHealth -= Lanzamiento.damage;           
            anim.SetBool("Atack2", true);
            StartCoroutine("corutina", tiempo);

            if (enemyHealth <= 0)
            {
                AudioSource.PlayClipAtPoint(SmashAudio, Camera.main.transform.position, 0.3f);
                Destroy(gameObject);
                scoreManager.score += scoreValue;

            }
        }
        if (coll.gameObject.tag == "Player")
        {
            // A stomp needs the player above the enemy by more than yOffset (enemy y 1 and yOffset
            // 0.5 need player y above 1.5) and needs nextAtack to have passed.
            if (transform.position.y + yOffset < coll.transform.position.y && Time.time > nextAtack)
            {
                nextAtack = Time.time + rateAtack;
                coll.SendMessage("EnemyJump");
                enemyHealth -= 10;
                if (enemyHealth <= 0)
                {
                    Destroy(gameObject);
                    scoreManager.score += scoreValue;

                }

            }
            else
            {
                // Otherwise the player gets this x for knockback and loses the DamageMon of the
                // first EnemyManager found on this object or its children.
                coll.SendMessage("EnemyKnockBack", transform.position.x);
                coll.GetComponent<PlayerManager>().HPP -= GetComponentInChildren<EnemyManager>().DamageMon;
            }


        }

    }
    public void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, visionRadius);
    }
    private IEnumerator corutina(float t)
    {
        if (player.transform.position.x < transform.position.x)
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);

        }
        else if (player.transform.position.x > transform.position.x)
        {
            transform.localScale = new Vector3(1f, 1f, 1f);


        }
        // Loops until FixedUpdate stops it by name, setting Atack2 after each wait of tiempo
        // seconds.
        while (true)
        {
            yield return new WaitForSeconds(tiempo);
            Atack2 = true;
        }
    }
}
