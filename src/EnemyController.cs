/*
 * Moves a ground enemy back and forth by pushing it along x, capping its speed and reversing when
 * it stalls. Touching the player from above kills it with an effect, a sound and a score award.
 * Any other touch knocks the player back and costs them DamageMon health.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour
{
    private Rigidbody2D rb2d;
    public float maxSpeed = 1;
    public float speed = 1;
    public int scoreValue = 10;
    public Coin scoreManager;
    public AudioClip SmashAudio;

    public GameObject enemydeath;

    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();

        scoreManager = FindObjectOfType<Coin>();
    }

    void FixedUpdate()
    {
        rb2d.AddForce(Vector2.right *speed);
        float limtspeed = Mathf.Clamp(rb2d.velocity.x, -maxSpeed, maxSpeed);
        rb2d.velocity = new Vector2(limtspeed, rb2d.velocity.y);

        // A stall means x velocity under 0.01 in size, such as when pushing into a wall; e.g.
        // speed 1 flips to -1 and x velocity is set to -1 at once, so the next step does not see a
        // stall.
        if (rb2d.velocity.x > -0.01f)
        {
            if (rb2d.velocity.x < 0.01f)
            {
                speed = -speed;
                rb2d.velocity = new Vector2(speed, rb2d.velocity.y);
            }
        }
        // Facing follows the sign of speed, not the actual velocity: positive speed gives an x
        // scale of -1.
        if (speed > 0)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else if (speed < 0)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "Player")
        {
            // The player counts as stomping only when more than 1 unit above this enemy.
            float Offset = 1f;
            if (transform.position.y + Offset < coll.transform.position.y)
            {
                Instantiate(enemydeath, transform.position, transform.rotation);
                AudioSource.PlayClipAtPoint(SmashAudio, Camera.main.transform.position, 0.3f);
                coll.SendMessage("EnemyJump");
                Destroy(gameObject);
                scoreManager.score = scoreManager.score + scoreValue;
            }
            else
            {
                coll.SendMessage("EnemyKnockBack", transform.position.x);
                coll.GetComponent<PlayerManager>().HPP -= GetComponentInChildren<EnemyManager>().DamageMon;
            }
        }
    }
}
