using UnityEngine;

/// <summary>
/// Removes the object after time seconds.
/// </summary>
public class MonsterDeath : MonoBehaviour
{
    public float time;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Uses scaled time, so the countdown stops while timeScale is 0.
        time -= Time.deltaTime;
        if (time <= 0)
        {
            Destroy(gameObject);
        }

    }
}
