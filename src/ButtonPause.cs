/*
 * Opens the pause menu with time frozen, or closes it, hiding the ad banner and resuming time.
 */
using UnityEngine;

public class ButtonPause : MonoBehaviour
{
    public GameObject pauseMenu;
    public void Pause()
    {
        pauseMenu.SetActive(true);
        Time.timeScale=0;
    }
    public void ClosePause()
    {
        AdManager.instance.HideBanner();
        pauseMenu.SetActive(false);
        Time.timeScale = 1;
    }
}
