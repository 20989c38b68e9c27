/*
 * One-shot trigger. When the player enters, it lets the linked GhostBlack start attacking, shows
 * HE, makes obj a dynamic body, moves spawn to (Sx, Sy, Sz) and destroys itself so it cannot fire
 * again.
 */
using UnityEngine;


public class InterruptorBoss2 : MonoBehaviour
{
    public GameObject enemy;
    public GameObject obj;
    public GameObject spawn;
    public GameObject HE;

    public float Sx;
    public float Sy;
    public float Sz;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D Coll)
    {
        if (Coll.tag == "Player")
        {
            enemy.GetComponent<GhostBlack>().enemyAtack = true;
            HE.SetActive(true);
            obj.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            spawn.GetComponent<Transform>().position = new Vector3(Sx, Sy, Sz);
            Destroy(gameObject);

        }
    }
}
