/*
 * Unity runs an IEnumerator Start as a coroutine, so the splash stays two seconds before the scene
 * named in loadLevel loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class SplashImage : MonoBehaviour
{
    public string loadLevel;

    private IEnumerator Start()
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene(loadLevel);

    }

}
