/*
 * Patrolling enemy that walks back and forth between endPoint and startPoint, flipping its sprite
 * at each end. Touching the player plays a sound, knocks the player back away from the enemy's x
 * and starts the attack animation, which is cleared at the next endpoint turn. Bullets subtract
 * the shared Lanzamiento.damage. At zero health it plays SmashAudio at the camera, spawns MTDeath,
 * adds scoreValue to the Coin score and is destroyed.
 */
using UnityEngine;

public class MTEnemy : MonoBehaviour
{ 
    public GameObject startPoint;
    public GameObject endPoint;
    public float enemySpeed;
    private bool isGoingRight;

    public int enemyHealth;
    public Coin scoreManager;


    private Animator anim;
    public GameObject MTDeath;

    public int scoreValue = 10;

	public AudioClip SmashAudio;

    // Use this for initialization
    void Start()
    {
        scoreManager = FindObjectOfType<Coin>();//obtenemos la referencia del script
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

        //si el personaje no se esta moviendo a la derecha
        if (isGoingRight == false)
        {
            transform.position = Vector3.MoveTowards(transform.position, endPoint.transform.position, enemySpeed * Time.deltaTime);
            // MoveTowards lands exactly on the target once it is within one step, so this equality
            // eventually holds.
            if (transform.position == endPoint.transform.position)
            {
                isGoingRight = true;
                GetComponent<SpriteRenderer>().flipX = true;
                anim.SetBool("Atack" , false);
            }
        }
        //si el personaje se esta moviendo a la derecha
        if (isGoingRight == true)
        {
            transform.position = Vector3.MoveTowards(transform.position, startPoint.transform.position, enemySpeed * Time.deltaTime);
            if (transform.position == startPoint.transform.position)
            {
                isGoingRight = false;
                GetComponent<SpriteRenderer>().flipX = false;
                anim.SetBool("Atack" , false);
            }
        }


    }

    public void OnDrawGizmos()
    {
        Gizmos.DrawLine(startPoint.transform.position, endPoint.transform.position);
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Bullet")
        {
            enemyHealth -= Lanzamiento.damage;

            if (enemyHealth <= 0)
            {
		// Played at the camera position through a temporary source, so it is still heard after
		// this object is destroyed.
		AudioSource.PlayClipAtPoint(SmashAudio, Camera.main.transform.position , 0.3F);
                Instantiate(MTDeath, transform.position, transform.rotation);
                Destroy(gameObject);
                
                scoreManager.score += scoreValue;
                

            }


 

        }
        if (coll.tag == "Player")
        {
            GetComponent<AudioSource>().Play();
            coll.SendMessage ("EnemyKnockBack" , this.transform.position.x);
            anim.SetBool("Atack" , true);
        }
    }
}
