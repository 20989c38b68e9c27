/*
 * Forwards a banner-hide request to the shared AdManager instance when Hide is called.
 */
using UnityEngine;


public class HideBanner : MonoBehaviour
{
	public void Hide() {
		AdManager.instance.HideBanner ();
	}
}
