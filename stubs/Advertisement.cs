// Stand-in for the ad service's client library: it serves no ads. It keeps which banner or
// full-screen ad is showing and prints a line when one shows.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static string gameId;
        /// <summary>
        /// The full-screen placement showing, or null.
        /// </summary>
        public static string showing;

        public static void Initialize(string gameId, bool testMode)
        {
            Advertisement.gameId = gameId;
        }

        public static void Show(string placementId)
        {
            showing = placementId;
            Debug.Log("[ad stand-in] full-screen ad " + placementId + " shows");
        }

        public static class Banner
        {
            /// <summary>
            /// The banner placement showing, or null.
            /// </summary>
            public static string showing;

            public static void Show(string placementId)
            {
                showing = placementId;
                Debug.Log("[ad stand-in] banner " + placementId + " shows");
            }

            public static void Hide()
            {
                showing = null;
            }
        }
    }
}
