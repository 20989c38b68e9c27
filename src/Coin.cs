/*
 * Holds the coin count and score. It loads both from PlayerPrefs at start, writes them to the UI
 * texts every frame and saves them back when destroyed, unless a restart is flagged. It also runs
 * the magnet power-up: reaching a Magnet object pulls nearby coins toward the player for a limited
 * time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coin : MonoBehaviour
{
    public int coins;
    public Text coinText;

    public int score;
    public Text ScoreText;

    public bool coinMag;

    public float Timer;


    // Start is called before the first frame update
    void Start()
    {
        coins = PlayerPrefs.GetInt("coins", 0);
        score = PlayerPrefs.GetInt("score", 0);
    }

    void Update()
    {
        if(coinMag)
        {
            Timer += 1 * Time.deltaTime;

            // Timer adds elapsed seconds, so the magnet lasts about 25 seconds before it switches
            // off and resets.
            if (Timer >= 25)
            {
                coinMag = false;
                Timer = 0;
            }
        }

        GameObject magno = GameObject.FindGameObjectWithTag("Magnet");
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        GameObject[] coinObjects = GameObject.FindGameObjectsWithTag("Coin");

        coinText.text = "X " + coins.ToString();
        ScoreText.text = "Score: " + score;

        foreach (GameObject coin in coinObjects)
        {
            if (coinMag && Vector3.Distance(coin.transform.position, player.transform.position) < 5)
            {
                // Coins within 5 units of the player move 10 units per second straight at them.
                coin.transform.Translate(((player.transform.position - coin.transform.position).normalized) * 10* Time.deltaTime, Space.World);
            }
        }

        // The magnet is picked up when it is within 0.5 units of the player.
        if(magno !=null && Vector3.Distance(magno.transform.position, player.transform.position) <0.5)
        {
            Destroy(GameObject.FindWithTag("Magnet"));

            if(coinMag == false)
            {
                coinMag = true;
            }
        }
    }

    void OnDestroy()
    {
        if (!Buttons.restart)
        {
            PlayerPrefs.SetInt("coins", coins);
            PlayerPrefs.SetInt("score", score);
        }
    }
}
