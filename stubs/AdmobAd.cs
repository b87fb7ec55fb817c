// Stand-in for the AdMob ad plug-in: an ad service is not rebuilt here, so no ad is ever shown;
// a request only prints that it was made.
using System;

public class AdmobAd
{
    static AdmobAd instance;

    public static AdmobAd Instance() => instance ??= new AdmobAd();

    public void LoadInterstitialAd() => Console.WriteLine("interstitial ad requested");
}
