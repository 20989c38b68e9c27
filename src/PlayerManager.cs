/*
 * Tracks the player's ammo, health (HPP), lives (Vida), coin pickups and a timed double-coin
 * bonus, and refreshes their UI every frame. Starting health and lives are copied from the
 * HealthManager on the "playerchild" object, and ammo is loaded from and saved to PlayerPrefs.
 * Trigger contacts handle enemy damage, water deaths, respawning at the "Spawn" object, game over
 * and coin collection. Around each respawn, FadeIn starts a screen fade drawn in OnGUI and FadeOut
 * reverses it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class PlayerManager : MonoBehaviour
{
    public int ammo;
    public Text ammoText;
    public Slider HealthBarPlayer;
    public GameObject GameOverPanel;
    public float damageRate;
    private float nextDamage;
    public GameObject restart;
    private GameObject playerChild;
    public int HPP;
    public Text vidaText;
    public int Vida;
    private GameObject spawn;
    public bool DoubleCoin;
    public float Timer;

    private bool start;
    private bool isFadeIn;
    private float alpha;
    private float fadeTime = 1;
    public AudioClip CoinSound;
    public AudioClip DeathSound;
    public AudioClip WaterSound;





    // Start is called before the first frame update
    void Start()
    {
        // Ammo defaults to 0 when nothing has been saved.
        ammo = PlayerPrefs.GetInt("ammo", 0);
        playerChild = GameObject.FindGameObjectWithTag("playerchild");
        HPP = playerChild.GetComponent<HealthManager>().HP;
        Vida = playerChild.GetComponent<HealthManager>().vida;
        spawn = GameObject.FindGameObjectWithTag("Spawn");
    }

    // Update is called once per frame
    void Update()
    {
        if(DoubleCoin) {
            Timer += 1 * Time.deltaTime;
            // Timer counts seconds, so the bonus ends after 1000 seconds of play.
            if(Timer >= 1000) {
                DoubleCoin = false;
                Timer = 0;
            }
        }
        HealthBarPlayer.value = HPP;
        HealthBarPlayer.maxValue = playerChild.GetComponent<HealthManager>().HP;
        ammoText.text = "X" + ammo;
        vidaText.text = "X" + Vida;
    }

    void FixedUpdate() {

    }

    


    /// <summary>
    /// Returning IEnumerator lets Unity run this handler as a coroutine, so the waits below pause
    /// only this handler.
    /// </summary>
    IEnumerator OnTriggerEnter2D (Collider2D other) {
        // nextDamage is shared with OnTriggerStay2D, so entering and staying on an enemy together
        // deal at most one hit per damageRate seconds.
        if (other.tag == "Enemy" && Time.time > nextDamage) {
            nextDamage = Time.time + damageRate;
            HPP -= other.GetComponent<EnemyManager>().DamageMon;
        }

        if (other.tag == "Water")
        {
            AudioSource.PlayClipAtPoint(WaterSound, Camera.main.transform.position, 0.3f);
            playerChild.GetComponent<Animator>().SetBool("isDeath", true);
            GetComponent<PlayerController>().enabled = false;
            FadeIn();
            yield return new WaitForSeconds(fadeTime);
            // Setting HPP to 0 sends execution into the health checks below, so a water death then
            // counts as a lost life or a game over.
            HPP = 0;
            transform.position = spawn.transform.position;
            FadeOut();
            playerChild.GetComponent<Animator>().SetBool("isDeath", false);
            GetComponent<PlayerController>().enabled = true;
        }

        // This check runs after any trigger contact, not only enemies. HPP ends at the
        // HealthManager's full HP: it is raised, zeroed after the fade and raised again. With HP
        // 100, the player ends at 100 with one fewer life.
        if (HPP <= 0 && Vida > 1){
            HPP += playerChild.GetComponent<HealthManager>().HP; 
            playerChild.GetComponent<Animator>().SetBool("isDeath", true);
            FadeIn();
            yield return new WaitForSeconds(fadeTime);
            HPP = 0;
            Vida = Vida - 1;
            Debug.Log("pierdes 1 vida");
            transform.position = spawn.transform.position;
            FadeOut();
            HPP += playerChild.GetComponent<HealthManager>().HP;
            playerChild.GetComponent<Animator>().SetBool("isDeath", false);
        }
        // Losing the last life ends the game: the displayed count drops by one, the player is
        // destroyed, an ad is shown and time is frozen.
        if (Vida <= 1 && HPP <= 0)
        {
            AudioSource.PlayClipAtPoint(DeathSound, Camera.main.transform.position, 0.3f);
            vidaText.text = "X" + (Vida-1);
            HealthBarPlayer.value = HPP;
            Destroy(gameObject);
            AdManager.instance.ShowFullScreenAd();
            GameOverPanel.SetActive(true);
            Time.timeScale = 0;
            playerChild.GetComponent<Animator>().SetBool("isDeath",true);
        
        }
        if (other.tag == "Coin") {
            AudioSource.PlayClipAtPoint(CoinSound, Camera.main.transform.position, 0.2f);
            // Double-coin mode adds two coins per pickup.
            if(DoubleCoin == true) {
                GetComponent<Coin>().coins += 1;
                GetComponent<Coin>().coins += 1;
                GetComponent<Coin>().coinText.text = GetComponent<Coin>().coins.ToString();
                Destroy(other.gameObject);
            } else {
                GetComponent<Coin>().coins += 1;
                GetComponent<Coin>().coinText.text = GetComponent<Coin>().coins.ToString();
                Destroy(other.gameObject);
            }

        }
    }

    

    void OnDestroy() {
        // Ammo is saved unless a restart was requested through Buttons.
        if(Buttons.restart == false) {
            PlayerPrefs.SetInt("ammo",ammo);
        } 
    }

    void OnTriggerStay2D(Collider2D other) {
        if(other.tag == "Enemy" && Time.time > nextDamage) {
            nextDamage = Time.time + damageRate;
            HPP -= other.GetComponent<EnemyManager>().DamageMon;
        };
    }

     void OnGUI()
    {
        if (!start)
            return;

        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
        // Creates a new 1x1 texture on every OnGUI call while fading, and frees it once drawn.
        Texture2D texture = new Texture2D(1, 1);
        texture.SetPixel(0, 0, Color.black);
        texture.Apply();

        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture);
        Destroy(texture);

        // Lerping toward 1.1 and -0.1, beyond the 0 to 1 range, lets alpha actually cross both
        // ends. Once alpha drops below 0, the overlay stops being drawn.
        if (isFadeIn)
            alpha = Mathf.Lerp(alpha, 1.1f, fadeTime * Time.deltaTime);
        else
        {
            alpha = Mathf.Lerp(alpha, -0.1f, fadeTime * Time.deltaTime);
            if (alpha < 0)
            {
                start = false;
            }
        }
        
    }
    void FadeIn()
    {
        start = true;
        isFadeIn = true;
    }

    void FadeOut()
    {
        isFadeIn = false;
    }
}
