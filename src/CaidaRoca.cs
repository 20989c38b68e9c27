using UnityEngine;

public class CaidaRoca : MonoBehaviour
{
    public GameObject roca;
    // Start is called before the first frame update
    void Start()
    {

    }
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag=="Player")
        {
            roca.GetComponent<Rigidbody2D>().gravityScale = 2;
        }
    }
}
