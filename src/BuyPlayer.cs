/*
 * Unlocks characters for coins and records each unlock in PlayerPrefs under a key set in the
 * inspector. Prices rise from 150 to 3500 across the seven characters. Each buy subtracts its
 * price only when the balance covers it, and otherwise just logs.
 */
using UnityEngine;

public class BuyPlayer : MonoBehaviour
{
    /// <summary>
    /// Replaced in Start by the first Coin found in the scene, so an inspector assignment does not
    /// last.
    /// </summary>
    public Coin coins;
    public string Candado01;
    public string Candado02;
    public string Candado03;
    public string Candado04;
    public string Candado05;
    public string Candado06;
    public string Candado07;
    // Start is called before the first frame update
    void Start()
    {
        coins = FindObjectOfType<Coin>();
    }
    public void BuyPlayer01()
    {
        // The check is inclusive, so exactly 150 coins is enough and leaves 0.
        if(coins.GetComponent<Coin>().coins >= 150)
        {
            coins.GetComponent<Coin>().coins -= 150;

            // A value of 1 marks this character as unlocked. The key name comes from Candado01, so
            // an empty or repeated key field would mix up unlocks.
            PlayerPrefs.SetInt(Candado01, 1);
        }
        else
        {

            Debug.Log("fondos insuficientes");
        }
    }

    public void BuyPlayer02()
    {
        // With 400 coins this passes and leaves 100 after the purchase.
        if (coins.GetComponent<Coin>().coins >= 300)
        {
            coins.GetComponent<Coin>().coins -= 300;

            PlayerPrefs.SetInt(Candado02, 1);
        }
        else
        {
            Debug.Log("fondos insuficientes");
        }
    }

    public void BuyPlayer03()
    {
        if (coins.GetComponent<Coin>().coins >= 450)
        {
            coins.GetComponent<Coin>().coins -= 450;
            PlayerPrefs.SetInt(Candado03, 1);
        }
        else
        {
            Debug.Log("fondos insuficientes");
        }
    }

    public void BuyPlayer04()
    {
        // Prices here skip unevenly: 450, then 900, then 1500.
        if (coins.GetComponent<Coin>().coins >= 900)
        {
            coins.GetComponent<Coin>().coins -= 900;

            PlayerPrefs.SetInt(Candado04, 1);
        }
        else
        {
            Debug.Log("fondos insuficientes");
        }
    }

    public void BuyPlayer05()
    {
        if (coins.GetComponent<Coin>().coins >= 1500)
        {
            coins.GetComponent<Coin>().coins -= 1500;

            PlayerPrefs.SetInt(Candado05, 1);
        }
        else
        {
            Debug.Log("fondos insuficientes");
        }
    }

    public void BuyPlayer06()
    {
        if (coins.GetComponent<Coin>().coins >= 2000)
        {
            coins.GetComponent<Coin>().coins -= 2000;

            PlayerPrefs.SetInt(Candado06, 1);
        }
        else
        {
            Debug.Log("fondos insuficientes");
        }
    }

    public void BuyPlayer07()
    {
        // The dearest character. Any balance below 3500 only logs and leaves coins and PlayerPrefs
        // untouched.
        if (coins.GetComponent<Coin>().coins >= 3500)
        {
            coins.GetComponent<Coin>().coins -= 3500;

            PlayerPrefs.SetInt(Candado07, 1);
        }
        else
        {
            Debug.Log("fondos insuficientes");
        }
    }
}
