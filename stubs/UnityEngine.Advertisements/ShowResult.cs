// Stand-in for UnityEngine.Advertisements.ShowResult (Unity Ads 3.x).
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }
}
