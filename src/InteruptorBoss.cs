using UnityEngine;


/// <summary>
/// One-shot switch that shows HB on first player contact.
/// </summary>
public class InteruptorBoss : MonoBehaviour
{
    public GameObject HB;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter2D(Collider2D coll)
    {

        if (coll.tag == "Player")
        {
            HB.SetActive(true);
            // Destroying the switch keeps it from firing twice.
            Destroy(gameObject);
        }
    }
}
