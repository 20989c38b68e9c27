/*
 * Ammo pickup that the player must touch, leave and touch again after the Timer has run out. The
 * countdown starts on the first contact.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    private GameObject player;
    public float Timer ;
    bool TimerBool;
    bool Drop;
    public AudioClip AudioItem;
    // Start is called before the first frame update
    void Start()
    {

        player = GameObject.FindGameObjectWithTag("Player");

    }

    // Update is called once per frame
    void Update()
    {
        if (TimerBool)
        {
            Timer -= Time.deltaTime;

            if (Timer <= 0)
            {
                Drop = true;
            }
        }
    }
    void OnTriggerEnter2D(Collider2D Coll)
    {

        if (Coll.tag == "Player")
        {
            
            TimerBool = true;
        
            // On the first contact Drop is still false. Collecting needs a later trigger entry
            // after Timer has reached zero. For example, with Timer 2 the player must re-enter at
            // least 2 seconds later.
            if (Drop)
            {

                AudioSource.PlayClipAtPoint(AudioItem, Camera.main.transform.position, 0.2f);
                player.GetComponent<PlayerManager>().ammo += 10;
                Destroy(this.gameObject);
            }
        }
        
    }
}
