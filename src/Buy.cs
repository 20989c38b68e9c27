/*
 * Shop purchases paid from the Coin component on the object tagged Player. Start must find that
 * object and the child tagged playerchild before any Buy method runs, or the calls throw.
 */
using UnityEngine;

public class Buy : MonoBehaviour
{
    GameObject player;
    GameObject playerChild;
    // Start is called before the first frame update
    void Start()
    {
        
        player = GameObject.FindGameObjectWithTag("Player");
        playerChild = GameObject.FindGameObjectWithTag("playerchild");

        
    }

    public void BuyAmmo()
    {
        if (player.GetComponent<Coin>().coins >= 50)
        {
            // 50 coins buy 20 ammo, e.g. 120 coins and 5 ammo become 70 coins and 25 ammo.
            player.GetComponent<PlayerManager>().ammo += 20;

            player.GetComponent<Coin>().coins -= 50;
        }
        else
        {
            Debug.Log("Fondos Insuficiente");
        }
    }

    public void BuyHealth()
    {
        // Health rises by one only while HPP is below the HP value on the child's HealthManager
        // and at least 10 coins remain. For example, HPP 2 of HP 3 with 15 coins gives HPP 3 and 5
        // coins.
        if (player.GetComponent<PlayerManager>().HPP < playerChild.GetComponent<HealthManager>().HP && player.GetComponent<Coin>().coins >= 10)
        {
            player.GetComponent<PlayerManager>().HPP ++;

            player.GetComponent<Coin>().coins -= 10;
        }
        else if(player.GetComponent<Coin>().coins < 10)
        {
            Debug.Log("Fondos Insuficiente");
        }
        else if(player.GetComponent<PlayerManager>().HPP == playerChild.GetComponent<HealthManager>().HP)
        {
            Debug.Log("La vida esta completa");
        }
    }

    public void BuyMagnet()
    {
        // The magnet is bought once. The else branch logs the same message whether coins are short
        // or the magnet is already on.
        if (player.GetComponent<Coin>().coins >= 50 && player.GetComponent<Coin>().coinMag == false)
        {
            player.GetComponent<Coin>().coinMag = true;

            player.GetComponent<Coin>().coins -= 50;
        }
        else
        {
            Debug.Log("Fondos Insuficiente");
        }

       
    }

    public void BuyDoubleCoins()
    {
        // Double coins are bought for 50 coins, not again while they are on.
        if (player.GetComponent<Coin>().coins >= 50 && player.GetComponent<PlayerManager>().DoubleCoin == false)
        {
            player.GetComponent<PlayerManager>().DoubleCoin = true;

            player.GetComponent<Coin>().coins -= 50;
        }
        else
        {
            Debug.Log("Fondos Insuficiente");
        }
    }
}
