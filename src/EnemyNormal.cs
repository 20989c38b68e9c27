/*
 * Drives a patrolling enemy that also closes in on the player inside visionRadius, and handles its
 * death, ground landing and contact with the player. Each frame, Update takes a chase step and
 * then a patrol step, so both speeds add up while the player is near. OnTriggerEnter2D reads the
 * shared Lanzamiento.damage for bullet hits. On death it zeroes the speeds and the radius that
 * Update relies on, so the body stops moving before it is destroyed.
 */
using UnityEngine;


public class EnemyNormal : MonoBehaviour
{

    public GameObject startPoint;
    public GameObject endPoint;
    public float enemySpeed ;
    public float SpeedAtack ;

    private Animator anim;

    /// <summary>
    /// Patrol leg flag: false means heading to endPoint, true means heading to startPoint. It flips
    /// only when that point is reached.
    /// </summary>
    private bool isGoingRight;
    private GameObject player;

    private Vector3 initialPosition;

    public float animDelay;

    public int enemyHealth;
    private Rigidbody2D m_rb;
    public bool enemyDead;
    public float visionRadius ;

    public Coin scoreManager;

    public int scoreValue = 10;

	public AudioClip SmashAudio;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        anim = GetComponent<Animator>();
        m_rb = GetComponent<Rigidbody2D>();
        enemyDead = false;
        scoreManager = FindObjectOfType<Coin>();//obtenemos la referencia del script
    }

    // Update is called once per frame
    void Update()
    {
    // Reset to the current position every frame, so outside visionRadius the chase step below
    // targets where the enemy already is and moves nothing.
    initialPosition = transform.position;
    Vector3 target = initialPosition;

    anim.SetBool ("Atack" , false);
    // calculamos la distancia entre el player y el enemigo
    float distanceBetweenPlayer = Vector3.Distance(player.transform.position, transform.position);

    // Que pasa cuando el player esta a x unidades
    if(distanceBetweenPlayer < visionRadius){
      target = player.transform.position; 
      anim.SetBool ("Atack" , true);

    }

    //Voy hacia el target ante cualquier situacion
    
      float step = SpeedAtack * Time.deltaTime;
      transform.position = Vector3.MoveTowards(transform.position, target, step);
      Debug.DrawLine(transform.position, target, Color.green);
    



        //si el personaje no se esta moviendo a la derecha
        if (isGoingRight == false)
        {
            transform.position = Vector3.MoveTowards(transform.position, endPoint.transform.position, enemySpeed * Time.deltaTime);
            if (transform.position == endPoint.transform.position)
            {
                isGoingRight = true;
                GetComponent<SpriteRenderer>().flipX = true;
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
            }
        }

        

    }

    public void OnDrawGizmos()
    {
        Gizmos.DrawLine(startPoint.transform.position, endPoint.transform.position);
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, visionRadius);
    }
		
	
    public void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.tag == "Bullet")
        {
            enemyHealth -= Lanzamiento.damage;

            // The enemyDead guard makes the sound, score and cleanup run once, even if more
            // bullets hit during the death animation.
            if (enemyHealth <= 0 && !enemyDead)
            {
		AudioSource.PlayClipAtPoint(SmashAudio, Camera.main.transform.position , 0.3F);
                enemyDead = true;
                anim.SetBool("isDead", true);
                Destroy(gameObject, animDelay);
                // Gravity lets the body drop while the death animation plays; the object is
                // destroyed animDelay seconds later.
                m_rb.gravityScale = 1;
                enemySpeed = 0;
                SpeedAtack = 0;
                visionRadius = 0;
                Physics2D.IgnoreCollision(player.GetComponent<Collider2D>(), GetComponent<Collider2D>());
                GetComponent<EnemyManager>().DamageMon = 0;

                scoreManager.score += scoreValue;
            }
        }

        if(coll.tag == "Ground")
        {
            // Assigning the constraints replaces any earlier flags, leaving only Y frozen.
            m_rb.constraints = RigidbodyConstraints2D.FreezePositionY; 
        }
        if (coll.tag == "Player")
        {
            GetComponent<AudioSource>().Play();
	    coll.SendMessage ("EnemyKnockBack" , this.transform.position.x);
	      
        }

    }


}
