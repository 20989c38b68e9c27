/*
 * Contact hazard. When the player enters its trigger, it knocks the player back from this object's
 * x and subtracts from HPP the DamageMon of an EnemyManager found on this object or its children.
 */
using UnityEngine;



public class knockback : MonoBehaviour
{
    
    private GameObject player;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Pie"); 
        }

    // Update is called once per frame
    void Update()
    {

    }



void OnTriggerEnter2D (Collider2D coll)
    {

        if(coll.gameObject.tag == "Player")
    {
	coll.SendMessage ("EnemyKnockBack" , this.transform.position.x);
	coll.GetComponent<PlayerManager>().HPP -= gameObject.GetComponentInChildren<EnemyManager>().DamageMon;
	 }

    }
    
    

}
