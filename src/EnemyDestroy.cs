using UnityEngine;

public class EnemyDestroy : MonoBehaviour
{
    public GameObject setS;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "Player")
        {
            float offset = 1;
            if (transform.position.y + offset < coll.transform.position.y)
            {
                coll.SendMessage("EnemyJump");
                Destroy(setS);
            }
            else
            {
                coll.SendMessage("EnemyKnockBack", transform.position.x);
            }
        }
    }
}
