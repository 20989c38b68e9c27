using UnityEngine;


/// <summary>
/// Spawns a Fire copy every rateAtack seconds at this position.
/// </summary>
public class Fireinst : MonoBehaviour
{

    public float rateAtack;
    public float nextAtack;
    public GameObject Fire;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time > nextAtack)
        {
            // Scheduling from Time.time means a long frame delays later spawns rather than adding
            // extra ones.
            nextAtack = Time.time + rateAtack;
            Instantiate(Fire, transform.position, transform.rotation);
        }
    }



}
