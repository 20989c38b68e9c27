/*
 * Enemy that hops toward the player while the player is within visionRadius, drifting toward them
 * while airborne. It can be killed by bullets or by being stomped from above. Jumps and attacks
 * each have their own cooldown field. onGround is cleared at takeoff and restored by a collision
 * with an object tagged "Ground".
 */
using UnityEngine;

public class SaltoEnemy : MonoBehaviour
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
    public int scoreValue = 10;
    private float nextAtack;
    public float rateAtack;
    public float yOffset;
    public float visionRadius;
    public GameObject DeathMons;
    public AudioClip SmashAudio;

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

    void FixedUpdate() {
        if(player) {
            float distance = Vector3.Distance(player.transform.position, transform.position);
            if(distance < visionRadius) {
                if(Time.time > nextJump) {
                // The cooldown restarts even while the enemy is airborne, so after landing it may
                // wait up to one more rateJump period before jumping again.
                nextJump = Time.time + rateJump;
                if(onGround) {
                    rb.velocity = new Vector3(0, upSpeed, 0);
                    onGround = false;
                    anim.SetBool("Jump", true);
                }
            }
            if(!onGround){
               // The enemy approaches only while airborne, and MoveTowards shifts both x and y
               // toward the player by at most speed units per second.
               transform.position = Vector3.MoveTowards(transform.position, player.transform.position, speed * Time.deltaTime);
             }
            if(player.transform.position.x < transform.position.x){
                transform.localScale = new Vector3(-1f, 1f, 1f);
                } else if(player.transform.position.x > transform.position.x){
                    transform.localScale = new Vector3(1f, 1f, 1f);
                }
            }
            
        }
        
    }

    void OnCollisionEnter2D(Collision2D coll) {
        if(coll.gameObject.CompareTag("Ground")){
            anim.SetBool("Jump",false);
            onGround = true;
        }
    }

    void OnTriggerEnter2D (Collider2D coll) {
		
        if (coll.tag == "Bullet") {
			enemyHealth -= Lanzamiento.damage;
			if (enemyHealth <= 0) {
                AudioSource.PlayClipAtPoint(SmashAudio, Camera.main.transform.position, 0.3f);
				Instantiate(DeathMons, transform.position, transform.rotation);
                Destroy (gameObject);
                scoreManager.score += scoreValue;
			}
		} if (coll.gameObject.tag == "Player") {
            // A stomp needs the player higher than the enemy by more than yOffset. With the enemy
            // at y 0 and yOffset 0.5, a player at y 0.8 stomps, while a player at 0.4 counts as a
            // side hit. Stomps are limited to one per rateAtack seconds.
            if(transform.position.y + yOffset < coll.transform.position.y && Time.time > nextAtack) {
                nextAtack = Time.time + rateAtack;
                coll.SendMessage("EnemyJump");
                // A stomp always removes 10 health, regardless of the bullet damage value.
                enemyHealth -= 10;
                if(enemyHealth <= 0) {
                    Instantiate(DeathMons, transform.position, transform.rotation);
                    Destroy(gameObject);
                    scoreManager.score += scoreValue;
                }
            } else {
                coll.SendMessage("EnemyKnockBack", transform.position.x);
                // Damage goes straight to PlayerManager, using the EnemyManager found on this
                // object or one of its children.
                coll.GetComponent<PlayerManager>().HPP -= GetComponentInChildren<EnemyManager>().DamageMon;
            }
            
        }
	}
        
    

	public void OnDrawGizmos () {
		Gizmos.DrawWireSphere (transform.position, visionRadius);
	}

	
}
