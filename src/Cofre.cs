using UnityEngine;

/// <summary>
/// Chest that, on player contact, plays its sound and animation, drops Obj and is destroyed after
/// CofreLife seconds.
/// </summary>
public class Cofre : MonoBehaviour
{
    public float time, CofreLife;
    public GameObject Obj;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Player")
        {
            GetComponent<AudioSource>().Play();
            GetComponent<Animator>().enabled = true;
            // Disabling the collider keeps the chest from opening and dropping twice.
            GetComponent<BoxCollider2D>().enabled = false;
            Destroy(gameObject, CofreLife);
            Instantiate(Obj, transform.position, transform.rotation);
        }
    }
}
