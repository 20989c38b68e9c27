/*
 * Boss that, once enemyAtack is set, plays its attack animation and after a one-second wind-up
 * spawns three Objeto copies altura above the player, at x offsets of -3, 0 and +3. This repeats
 * every Rate seconds. Bullets reduce its health and set the Hit animation; at zero health it
 * removes Rock and healthB, spawns Death and adds scoreValue to the score.
 */
using UnityEngine;
using UnityEngine.UI;


public class GhostBlack : MonoBehaviour
{

    private GameObject player;
    public GameObject Objeto;
    public float Rate;
    private float Next;
    public float altura;

    public Coin scoreManager;

    private Animator anim;

    public int enemyHealth;

    public Slider HealthBar;
    public GameObject healthB;


    public bool enemyAtack;

    public GameObject Rock;

    public GameObject Death;

	public int scoreValue = 10;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        anim = GetComponent<Animator>();
        scoreManager = FindObjectOfType<Coin>();//obtenemos la referencia del script
        enemyAtack = false;

    }

    // Update is called once per frame
    void Update()
    {
        HealthBar.value = enemyHealth;
        if (Time.time > Next && enemyAtack == true)
        {
            anim.SetBool("Atack", true);

            // Example: with Next=10 and Rate=4, the attack animation runs from t=10, the spawn
            // happens after t=11, and Next becomes 15.
            if (Time.time > Next + 1f)
            {
                Next = Time.time + Rate;
                Instantiate(Objeto, new Vector2(player.transform.position.x, player.transform.position.y + altura), player.transform.rotation);
                Instantiate(Objeto, new Vector2(player.transform.position.x + 3, player.transform.position.y + altura), player.transform.rotation);
                Instantiate(Objeto, new Vector2(player.transform.position.x - 3, player.transform.position.y + altura), player.transform.rotation);


            }

        }
        else
        {
            // Hit is only cleared here, so it stays set while an attack is in progress.
            anim.SetBool("Atack", false);
            anim.SetBool("Hit", false);

        }
    }


    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Bullet")
        {

            enemyHealth -= Lanzamiento.damage;
            anim.SetBool("Hit", true);

            if (enemyHealth <= 0)
            {
                Destroy(Rock);
                Instantiate(Death, transform.position, transform.rotation);
                Destroy(gameObject);

                scoreManager.score += scoreValue;
		Destroy (healthB);

            }
        }
    }
}
