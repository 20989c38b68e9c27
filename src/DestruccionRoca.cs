/*
 * Makes a rock break when it touches the player or Ground: it removes itself and its linked vision
 * object and leaves an explosion at its position.
 */
using UnityEngine;

public class DestruccionRoca : MonoBehaviour
{
    private GameObject player;

    public GameObject vision;
    public GameObject explosion;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            // Destroy is deferred to the end of the frame, so transform.position is still valid
            // when the explosion is spawned below.
            Destroy(gameObject);
            Destroy(vision);
            Instantiate(explosion, transform.position, transform.rotation);
        }

        if (coll.gameObject.tag == "Ground")
        {
            Destroy(gameObject);
            Destroy(vision);
            Instantiate(explosion, transform.position, transform.rotation);
        }
    }
}
