using UnityEngine;

/// <summary>
/// Holds the contact damage the enemy scripts subtract from the player.
/// </summary>
public class EnemyManager : MonoBehaviour
{
    public int DamageMon;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void OnTriggerEnter2D(Collider2D coll)
    {
        
    }
}
