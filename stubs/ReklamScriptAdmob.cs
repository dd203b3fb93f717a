// Stand-in for ReklamScriptAdmob, the game's AdMob ad script: no ad is served here. Each call is logged, and
// what it changes is kept: the banner showing or not, an interstitial loaded, the interstitials and rewarded ads shown.
using System;
using UnityEngine;

public static class ReklamScriptAdmob
{
    public static bool BannerAcik;
    public static bool InterstitialYuklu;
    public static int InterstitialSayisi;
    public static int RewardedSayisi;

    public static void BannerGoster() { BannerAcik = true; Debug.Log("Reklam: banner gösterildi"); }

    public static void BannerGizle() { BannerAcik = false; Debug.Log("Reklam: banner gizlendi"); }

    public static void InterstitialReklamAl() { InterstitialYuklu = true; Debug.Log("Reklam: interstitial yüklendi"); }

    public static void InsterstitialGoster() { InterstitialSayisi++; Debug.Log("Reklam: interstitial gösterildi (" + InterstitialSayisi + ")"); }

    // The ad is taken as watched to the end: the callback, when one is given, runs at once.
    public static void RewardedReklamGoster(Action odul = null)
    {
        RewardedSayisi++;
        Debug.Log("Reklam: ödüllü reklam gösterildi (" + RewardedSayisi + ")");
        odul?.Invoke();
    }
}
