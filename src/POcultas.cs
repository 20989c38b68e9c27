using UnityEngine;

/// <summary>
/// Hidden platform that turns half transparent while the player is inside its trigger.
/// </summary>
public class POcultas : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D (Collider2D Coll) {
        if(Coll.tag == "Player") {
            gameObject.GetComponent<SpriteRenderer>().color = new Color (1f,1f,1f,0.5f);
        }
    }

    void OnTriggerExit2D(Collider2D coll) {
         if(coll.tag == "Player") {
            // Returns to full opacity when the player leaves.
            gameObject.GetComponent<SpriteRenderer>().color = new Color (1f,1f,1f,1f);
        }
   
    }
}
