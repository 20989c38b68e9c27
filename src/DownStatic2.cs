using UnityEngine;

/// <summary>
/// Like DownStatic, but also turns on the enemy and takes the respawn point from Sx, Sy, Sz.
/// </summary>
public class DownStatic2 : MonoBehaviour
{
    public GameObject enemy,obj, spawn, HE;
    public float Sx, Sy, Sz;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Player")
        {
            HE.SetActive(true);
            enemy.SetActive(true);
            obj.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            spawn.GetComponent<Transform>().position = new Vector3(Sx, Sy, Sz);
            // Removed so the trigger fires only once.
            Destroy(gameObject);
        }
    }
}
