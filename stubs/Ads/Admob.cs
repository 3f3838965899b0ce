// Stand-in for the AdMob plug-in (AdmobAd, AdmobAdAgent; not its code): no ad network is reached.
// LoadInterstitialAd readies an interstitial; ShowInterstitialAd shows a ready one, or fails.
using System;
using UnityEngine;

public class AdmobAd
{
    static AdmobAd instance;
    bool interstitialReady;

    public static AdmobAd Instance()
    {
        return instance ?? (instance = new AdmobAd());
    }

    public void LoadInterstitialAd(bool isHidden = false)
    {
        // The ad is ready and reported before this returns. The real plug-in reports only after a
        // load.
        interstitialReady = true;
        AdmobAdAgent.OnReceiveAdInterstitial?.Invoke();
    }

    public void ShowInterstitialAd()
    {
        if (!interstitialReady)
        {
            AdmobAdAgent.OnFailedToReceiveAdInterstitial?.Invoke("no interstitial loaded");
            return;
        }
        interstitialReady = false;
        Console.WriteLine("AdMob: interstitial shown");
        AdmobAdAgent.OnPresentScreenInterstitial?.Invoke();
        AdmobAdAgent.OnDismissScreenInterstitial?.Invoke();
    }
}

public static class AdmobAdAgent
{
    public static Action OnReceiveAd, OnPresentScreen, OnDismissScreen, OnLeaveApplication, OnAdShown, OnAdHidden;
    public static Action<string> OnFailedToReceiveAd;
    public static Action OnReceiveAdInterstitial, OnPresentScreenInterstitial, OnDismissScreenInterstitial, OnLeaveApplicationInterstitial;
    public static Action<string> OnFailedToReceiveAdInterstitial;

    // Keeps the first listener across scenes and destroys later copies.
    public static void RetainGameObject(ref bool found, GameObject go)
    {
        if (found)
        {
            UnityEngine.Object.Destroy(go);
            return;
        }
        found = true;
        UnityEngine.Object.DontDestroyOnLoad(go);
    }
}
