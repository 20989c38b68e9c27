/*
 * Pickup that starts counting Timer down on the player's first touch. Once Timer reaches zero, a
 * later touch heals the player by one HPP. Drop is only read on entry, so the player must enter
 * again after the timer expires.
 */
using UnityEngine;

public class HealtCofre : MonoBehaviour
{

    private GameObject player;

    public float Timer;
    private bool TimerBool;
    private bool Drop;

	public AudioClip AudioItem;


    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");

    }

    // Update is called once per frame
    void Update()
    {

        if (TimerBool == true)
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
            if (Drop == true)
            {
		AudioSource.PlayClipAtPoint(AudioItem, Camera.main.transform.position , 0.2F);
                player.GetComponent<PlayerManager>().HPP ++;
                Destroy(gameObject);

				

            }
        }
    }
}
