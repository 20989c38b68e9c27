using UnityEngine;

/// <summary>
/// Trigger that starts a boss fight: shows HE, drops obj and moves the respawn point.
/// </summary>
public class DownStatic : MonoBehaviour
{
    public GameObject obj,spawn,HE;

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
            obj.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            // Hardcoded respawn position for this scene.
            spawn.GetComponent<Transform>().position = new Vector3(26.6f, -8.6f, 0f);
            Destroy(gameObject);
        }
    }
}
