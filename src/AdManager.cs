using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the banner and full-screen ads; only the first instance survives scene loads.
/// </summary>
public class AdManager : MonoBehaviour
{
    public static AdManager instance;

    public string gameId;
    public string bannerPlacement = "banner";
    public string fullScreenPlacement = "video";
    public bool testMode = true;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Runs after the inspector values are in place.
        Advertisement.Initialize(gameId, testMode);
    }

    public void RequestBanner()
    {
        Advertisement.Banner.Show(bannerPlacement);
    }

    public void HideBanner()
    {
        Advertisement.Banner.Hide();
    }

    public void ShowFullScreenAd()
    {
        Advertisement.Show(fullScreenPlacement);
    }
}
