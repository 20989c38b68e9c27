/*
 * Asks the static AdManager instance for a banner whenever Show is called.
 */
using UnityEngine;

public class ShowBanner : MonoBehaviour
{
    public void Show()
    {
        AdManager.instance.RequestBanner();
    }

}
