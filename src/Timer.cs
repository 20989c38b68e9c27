using UnityEngine;

public class Timer : MonoBehaviour
{
    public float time;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Scaled-time countdown; a starting value of zero or less destroys the object on the first
        // Update.
        time-= Time.deltaTime;
        if(time <= 0)
        {
            Destroy(gameObject);
        }
    }
}
