/*
 * Retags this object "Magnet" only after the player has touched it and Timer has counted down to
 * zero. The first contact only starts the countdown, and a later contact after it expires plays
 * AudioItem and changes the tag.
 */
using UnityEngine;

public class TagMagnet : MonoBehaviour
{
    public float Timer;
    private bool TimerBool;
    private bool Drop;
    public AudioClip AudioItem;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (TimerBool) {
            Timer -= Time.deltaTime;
            if(Timer <= 0) {
                Drop = true;
            }
        }

    }

    private void OnTriggerEnter2D(Collider2D Coll) {
        if(Coll.tag == "Player") {
            TimerBool = true;
            if (Drop) {
                AudioSource.PlayClipAtPoint(AudioItem, Camera.main.transform.position, 0.2f);
              this.gameObject.tag = "Magnet";
            }
        }
    }
}
