using UnityEngine;

/// <summary>
/// Falling rock that turns into the objeto prefab when it hits the ground and knocks back the
/// player on contact.
/// </summary>
public class RockBoss : MonoBehaviour
{

    private Rigidbody2D m_rb;

    public GameObject objeto;
    // Start is called before the first frame update
    void Start()
    {
        m_rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {


    }

    public void OnTriggerEnter2D(Collider2D coll) {
        if(coll.tag == "Ground") {
            Instantiate(objeto, transform.position, transform.rotation);
            // Destroying it on ground contact means it can hit the player only while falling.
            Destroy(gameObject);
        }

        if (coll.tag == "Player") {
            coll.SendMessage("EnemyKnockBack", transform.position.x);
        }
    }

    
    
}
