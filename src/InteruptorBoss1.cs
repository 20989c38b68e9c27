/*
 * One-shot trigger. On player entry it activates HE and enemy, moves spawn to (Sx, Sy, Sz) and
 * then destroys itself, so it fires only once.
 */
using UnityEngine;


public class InteruptorBoss1 : MonoBehaviour
{
    public GameObject HE;
    public GameObject enemy;
    public GameObject spawn;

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

    public void OnTriggerEnter2D(Collider2D coll)
    {

        if (coll.tag == "Player")
        {
            HE.SetActive(true);
            enemy.SetActive(true);
            spawn.GetComponent<Transform>().position = new Vector3(Sx, Sy, Sz);
            Destroy(gameObject);
        }
    }
}
