/*
 * A climb zone that shows Button while the player stays inside it and, if the player's SubirP flag
 * is set, lifts them at speed and plays the child's UP animation. Leaving the zone clears SubirP,
 * the animation and the button.
 */
using UnityEngine;

public class Subir : MonoBehaviour
{
    public float speed;
    private GameObject playerChild;
    public GameObject Button;
    // Start is called before the first frame update
    void Start()
    {
        playerChild = GameObject.FindGameObjectWithTag("playerchild");
    }
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            Button.SetActive(true);
            if (other.GetComponent<PlayerController>().SubirP == true)
            {
                // The whole velocity is replaced each physics step, so horizontal motion is zeroed
                // while climbing.
                other.GetComponent<Rigidbody2D>().velocity = new Vector2(0, speed);
                this.playerChild.GetComponent<Animator>().SetBool("UP", true);
            }
        }

    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<PlayerController>().SubirP = false;
            this.playerChild.GetComponent<Animator>().SetBool("UP", false);
            Button.SetActive(false); 

        }
    }
}
