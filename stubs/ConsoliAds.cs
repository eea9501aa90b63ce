// Stand-in for the ConsoliAds ad SDK, not the SDK: it shows no ad and says that one was asked for.
using System;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowInterstitial(int sceneIndex)
    {
        Console.WriteLine("ad: interstitial " + sceneIndex + " asked for; the stand-in shows none");
    }
}

public static class AD
{
    public const int INTERSTITIAL = 0;
}
