using UnityEngine;

/// <summary>
/// Hazard that knocks the player back on touch.
/// </summary>
public class PinchoScript : MonoBehaviour
{

    // Use this for initialization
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
	// Passes this object's x so the receiver knows which side the hit came from.
	coll.SendMessage ("EnemyKnockBack" , this.transform.position.x);
        }
    }
}
