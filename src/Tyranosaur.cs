using UnityEngine;

/// <summary>
/// Boss hurt through the JumpHealth stomp zone; removed once its health runs out.
/// </summary>
public class Tyranosaur : MonoBehaviour
{
    public int enemyHealth;

    // Update is called once per frame
    void Update()
    {
        if (enemyHealth <= 0)
        {
            Destroy(gameObject);
        }
    }
}
