// Stand-in for UnityEngine.Advertisements.ShowOptions (Unity Ads 3.x).
using System;

namespace UnityEngine.Advertisements
{
    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }
}
