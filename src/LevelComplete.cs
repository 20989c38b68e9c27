using UnityEngine;


/// <summary>
/// Ends the level when the player reaches it.
/// </summary>
public class LevelComplete : MonoBehaviour
{
    public string can;

    public GameObject canvasWin;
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

        if (coll.CompareTag("Player"))
        {
            GetComponent<AudioSource>().Play();
            // Stores 0 under the key named by can.
            PlayerPrefs.SetInt(can , 0);
            canvasWin.SetActive(true);
            // A timeScale of 0 freezes Time.deltaTime-driven movement until something restores it.
            Time.timeScale = 0;
        }
    }
}
