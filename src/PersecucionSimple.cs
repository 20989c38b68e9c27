/*
 * Enemy that chases the player while within visionRadio and otherwise walks back to where it
 * started, moving at speed each frame. The Animator flags are reset every frame and then set:
 * Atack while the player is in range, and Flee whenever it sits left or right of the player or of
 * its start x. The x scale is flipped to face that way. Bullets subtract the shared
 * Lanzamiento.damage; at zero health it plays SmashAudio, spawns explosion and adds scoreValue to
 * the Coin score. Player contact forces the attack animation and knocks the player back.
 */
using UnityEngine;

public class PersecucionSimple : MonoBehaviour
{

    public float visionRadio;

    public float speed;

    private GameObject player;
    private Animator anim;

    private Vector3 initialPosition;

    private float positionX;

    public int enemyHealth;

    public GameObject explosion;

    public Coin scoreManager;

    public int scoreValue = 10;

	public AudioClip SmashAudio;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        initialPosition = transform.position;
        anim = GetComponent<Animator>();
        positionX = transform.position.x;
        scoreManager = FindObjectOfType<Coin>();//obtenemos la referencia del script
    }

    // Update is called once per frame
    void Update()
    {
        // The home position is fixed at Start, so leaving range always sends the enemy back to
        // that spot.
        Vector3 target = initialPosition;
        float distanceBetweenPlayer = Vector3.Distance(player.transform.position, transform.position);
        anim.SetBool("Flee", false);
        anim.SetBool("Atack", false);
        if (distanceBetweenPlayer < visionRadio)
        {

            target = player.transform.position;
            anim.SetBool("Atack", true);

            //si el personaje no se esta moviendo a la derecha
            if (player.transform.position.x < transform.position.x)
            {
                anim.SetBool("Flee", true);
                transform.localScale = new Vector3(-1, 1, 1);
            }
            else if (player.transform.position.x > transform.position.x)
            {
                anim.SetBool("Flee", true);
                transform.localScale = new Vector3(1, 1, 1);
            }



        }
        else if (positionX > transform.position.x)
        {
            anim.SetBool("Flee", true);
            transform.localScale = new Vector3(1, 1, 1);


        }
        else if (positionX < transform.position.x)
        {
            anim.SetBool("Flee", true);
            transform.localScale = new Vector3(-1, 1, 1);

        }

            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target, step);
            Debug.DrawLine(transform.position, target, Color.green);

    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, visionRadio);
    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Bullet")
        {
            enemyHealth -= Lanzamiento.damage;

            if (enemyHealth <= 0)
            {
		AudioSource.PlayClipAtPoint(SmashAudio, Camera.main.transform.position , 0.3F);
                // Destroy takes effect at the end of the frame, so transform.position below is
                // still valid for the explosion.
                Destroy(gameObject);
                Instantiate(explosion, transform.position, transform.rotation);
                scoreManager.score += scoreValue;
                
            }
        }

        if (coll.tag == "Player")
        {
            anim.SetBool("Atack", true);
            coll.SendMessage ("EnemyKnockBack" , this.transform.position.x);
        }
    }
}
