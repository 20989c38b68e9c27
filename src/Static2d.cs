using UnityEngine;
public class Static2d : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("Ground"))
        {

            // After touching Ground the body turns Static and no longer moves or reacts to forces.
            GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;

        }
       
     }
}
