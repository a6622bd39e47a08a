// Stand-in for the Chartboost ad service, which can't be had here: an interstitial cached at a
// location is shown once, as a line on standard output.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public record CBLocation(string name)
    {
        public static readonly CBLocation LevelStart = new CBLocation("Level Start");
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location)
        {
            cached.Add(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location))
            {
                Console.WriteLine("Interstitial ad shown at " + location.name);
            }
        }
    }
}
