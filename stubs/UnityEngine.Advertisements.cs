// Stand-in for Unity Ads: no ad network is here, so showing an ad prints that one was shown.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show()
        {
            Console.WriteLine("Advertisement shown");
        }
    }
}
