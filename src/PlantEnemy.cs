/*
 * Stationary enemy that plays an attack animation and turns toward the player inside visionRadio,
 * loses health to bullets until it is destroyed for score, and knocks the player back on contact.
 * Start caches the player, animator, score holder and starting position; Update recomputes the
 * "Atack" flag and facing each frame.
 */
using UnityEngine;

public class PlantEnemy : MonoBehaviour
{
    public float visionRadio;
    private GameObject player;
    private Animator anim;
    private Vector3 initialPosition;
    private float positionX;
    public int enemyHealth;
    public GameObject explosion;
    public Coin scoreManager;
    public int scoreValue = 10;
    public AudioClip SmashAudio;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        initialPosition = transform.position;
        anim = GetComponent<Animator>();
        positionX =  transform.position.x;
        scoreManager = FindObjectOfType<Coin>();

    }

    // Update is called once per frame
    void Update()
    {
        if (player) {
            float distance = Vector3.Distance (player.transform.position, transform.position);
            // The flag is cleared first each frame, so it stays true only if a branch below sets
            // it again.
            anim.SetBool("Atack", false);
            if (distance < visionRadio) {
                anim.SetBool("Atack", true);

                if(player.transform.position.x < transform.position.x){
                    anim.SetBool("Atack", true);
                    transform.localScale = new Vector3(-1f, 1f, 1f);
                } else if(player.transform.position.x > transform.position.x){
                    anim.SetBool("Atack", true);
                    transform.localScale = new Vector3(1f, 1f, 1f);
                }

            }

            // Compares the current x with the x recorded in Start. When the plant has moved, this
            // facing overrides the player-based facing above: if it has moved right of its start,
            // it faces left.
            if(positionX > transform.position.x) {
                    anim.SetBool("Atack", true);
                    transform.localScale = new Vector3(1f, 1f, 1f);
                } else if(positionX < transform.position.x){
                    anim.SetBool("Atack", true);
                    transform.localScale = new Vector3(-1f, 1f, 1f);
                }
                

            Debug.DrawLine (transform.position, initialPosition, Color.green);
        }
     
        
    }

    void OnDrawGizmos () {
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere (transform.position, visionRadio);
	}

    void OnTriggerEnter2D (Collider2D coll) {
		
        if (coll.tag == "Bullet") {
			// Damage per hit comes from a static value on Lanzamiento, so every bullet deals the
			// same amount.
			enemyHealth -= Lanzamiento.damage;
			if (enemyHealth <= 0) {
                AudioSource.PlayClipAtPoint(SmashAudio, Camera.main.transform.position, 0.3f);
				// Destroy takes effect at the end of the frame, so transform can still be read for
				// the explosion spawned below.
				Destroy (gameObject);
                Instantiate(explosion, transform.position, transform.rotation);
                scoreManager.score += scoreValue;
			}
		} if (coll.tag == "Player") {
            anim.SetBool("Atack", true);
            // The receiver handles EnemyKnockBack and uses this x to decide which way to push.
            coll.SendMessage("EnemyKnockBack", transform.position.x);
        }
	}
    
   
}
