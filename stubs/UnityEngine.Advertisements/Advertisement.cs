// Stand-in for UnityEngine.Advertisements.Advertisement (Unity Ads 3.x). No ad is shown: an ad is always ready, and
// Show calls back Skipped, unless a test's own call set NextResult to another result.
namespace UnityEngine.Advertisements
{
    public class Advertisement
    {
        public static ShowResult NextResult = ShowResult.Skipped;

        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            // This calls back at once, inside Show, whereas Unity Ads calls back only after the ad
            // closes.
            showOptions.resultCallback(NextResult);
        }
    }
}
