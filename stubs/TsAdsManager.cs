// Stand-in for the ads manager (interstitials, video ads and the store's rating page): it shows
// nothing, prints what was asked and keeps a record that a run can read.
using System;
using System.Collections.Generic;

public static class TsAdsManager
{
    public static List<string> asked = new List<string>();

    static void Ask(string what)
    {
        asked.Add(what);
        Console.WriteLine("ads: " + what + " asked for");
    }

    public static void RateUs()
    {
        Ask("RateUs");
    }

    public static void ShowAdmobInterstitial()
    {
        Ask("ShowAdmobInterstitial");
    }

    public static void ShowUnityAd()
    {
        Ask("ShowUnityAd");
    }
}
