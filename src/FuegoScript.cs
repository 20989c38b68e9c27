using UnityEngine;


public class FuegoScript : MonoBehaviour
{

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
            coll.SendMessage("EnemyKnockBack", transform.position.x);
        }
    }

}
