/*
 * Shows the final menu and freezes game time when the player enters this trigger.
 */
using UnityEngine;

public class ButtonFinal : MonoBehaviour

{
    public GameObject finalmenu;

    private void OnTriggerEnter2D(Collider2D coll)
    {

        if (coll.tag == "Player")
        {
            finalmenu.SetActive(true);
            Time.timeScale = 0;
        }

    }

}
