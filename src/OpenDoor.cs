using UnityEngine;


public class OpenDoor : MonoBehaviour
{
	public GameObject Door;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D coll)
    {

        if (coll.gameObject.tag == "Player")
        {
		GetComponent<Rigidbody2D> ().gravityScale = 1;
		Destroy (Door);
        }
    }
}
