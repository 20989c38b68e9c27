using UnityEngine;

public class CoinManager : MonoBehaviour
{
    private Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // The range 1 to 149 gives about a 1 in 149 chance per frame to start the coin animation.
        int randomValue = Random.Range(1, 150);

        if (randomValue == 5)
        {
            anim.enabled = true;
        }
    }
}
