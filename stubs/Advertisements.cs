// Stand-in for Unity's ad service (UnityEngine.Advertisements): it records and prints that an ad
// was shown, nothing more.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static int shown;

        public static void Show()
        {
            shown++;
            Console.WriteLine("ad: an ad was shown");
        }
    }
}
