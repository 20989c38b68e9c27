/*
 * Menu button handlers that load scenes, switch canvases and set the global time scale. The static
 * restart flag records whether the last load reloaded the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Buttons : MonoBehaviour
{
    public string scene;
    public GameObject canvasShop;
    public GameObject canvasOption;
    public GameObject canvasMenu;


    /// <summary>
    /// Static, so its value survives the scene reload that Restart triggers.
    /// </summary>
    public static bool restart = false;
    // Start is called before the first frame update
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Play()
    {
        SceneManager.LoadScene(scene);
        // Time.timeScale is global and carries across scene loads, so a scale of 0 left by the
        // pause or shop menus must be reset here.
        Time.timeScale = 1f;

        restart = false;
    }
    public void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        Time.timeScale = 1;
        restart = true;
      
    }
    public void LoadScene()
    {

        int next = SceneManager.GetActiveScene().buildIndex;
        // Build order decides the next level, e.g. from index 2 the scene at index 3 loads.
        SceneManager.LoadScene(next + 1);
        Time.timeScale = 1f;

        restart = false;
    }
    public void LoadScene2()
    {

        SceneManager.LoadScene(scene);
        Time.timeScale = 1f;

        restart = false;
    }
    public void Option()
    {
        canvasOption.SetActive(true);
        canvasMenu.SetActive(false);
    }
    public void Shop()
    {
        canvasShop.SetActive(true);
        canvasMenu.SetActive(false);
        // The shop pauses the game while it is open.
        Time.timeScale = 0f;
        
    }
   
}
