/*
 * Starts Unity Ads on supported platforms, then hands its game object and a shared static flag to
 * AdmobAdAgent and creates the AdmobAd instance. While enabled, it subscribes to AdmobAdAgent's
 * static banner, interstitial and shown/hidden events, and logs each one when debug is set. When
 * an AdMob interstitial fails to load, it shows a Unity Ads ad instead.
 */
using UnityEngine;

public class AdmobAdListener : MonoBehaviour
{
	/// <summary>
	/// Gates only the Debug.Log calls; the Unity Ads fallback in OnFailedToReceiveAdInterstitial
	/// runs even when this is false.
	/// </summary>
	public bool debug = true;

	/* Instance */
	private static bool _instanceFound = false;

	/***********************************
	 * Awake method
	 * 
	 * initializes the public instances
	 * and the newly created objects on 
	 * game startup.
	 * 
	 * Called only once at instantiation.
	 ***********************************/
	void Awake()
	{
		// Unity Ads is initialized only where the platform supports it; the second argument turns
		// test mode off.
		if (UnityEngine.Advertisements.Advertisement.isSupported)
			UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);


		AdmobAdAgent.RetainGameObject(ref _instanceFound, gameObject);
		AdmobAd.Instance();
	}

	/***********************************
	 * OnEnbale and OnDisable methods
	 * 
	 * Used to subscribe and unsubscribe 
	 * delegates respectively.
	 ***********************************/
	void OnEnable()
	{
		// These are static events, so they hold references to this component until OnDisable
		// removes each handler; without that, a destroyed listener could still be called.
		AdmobAdAgent.OnReceiveAd += OnReceiveAd;
		AdmobAdAgent.OnFailedToReceiveAd += OnFailedToReceiveAd;
		AdmobAdAgent.OnPresentScreen += OnPresentScreen;
		AdmobAdAgent.OnDismissScreen += OnDismissScreen;
		AdmobAdAgent.OnLeaveApplication += OnLeaveApplication;

		AdmobAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
		AdmobAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
		AdmobAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;

		AdmobAdAgent.OnAdShown += OnAdShown;
		AdmobAdAgent.OnAdHidden += OnAdHidden;
	}

	void OnDisable()
	{
		// Mirrors every subscription in OnEnable one for one; an event added there needs its
		// matching removal here.
		AdmobAdAgent.OnReceiveAd -= OnReceiveAd;
		AdmobAdAgent.OnFailedToReceiveAd -= OnFailedToReceiveAd;
		AdmobAdAgent.OnPresentScreen -= OnPresentScreen;
		AdmobAdAgent.OnDismissScreen -= OnDismissScreen;
		AdmobAdAgent.OnLeaveApplication -= OnLeaveApplication;

		AdmobAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
		AdmobAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
		AdmobAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;

		AdmobAdAgent.OnAdShown -= OnAdShown;
		AdmobAdAgent.OnAdHidden -= OnAdHidden;

	}

	void OnReceiveAd()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnReceiveAd() Fired.");
	}

	/// <summary>
	/// err is the error text the agent passes, appended to the log line.
	/// </summary>
	void OnFailedToReceiveAd(string err)
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnFailedToReceiveAd() Fired. Error: " + err);
	}

	void OnPresentScreen()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnPresentScreen() Fired.");
	}	

	void OnDismissScreen()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnDismissScreen() Fired.");
	}

	void OnLeaveApplication()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnLeaveApplication() Fired.");
	}

	void OnReceiveAdInterstitial()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnReceiveAdInterstitial() Fired.");
	}

	/// <summary>
	/// Fires when an AdMob interstitial fails; Show is called first so the Unity Ads fallback does
	/// not depend on logging.
	/// </summary>
	void OnFailedToReceiveAdInterstitial(string err)
	{
		//Admob Failed, Unity Ads play instead
		UnityEngine.Advertisements.Advertisement.Show();


		if (debug)
			Debug.Log(GetType().ToString() + " - OnFailedToReceiveAdInterstitial() Fired. Error: " + err);
	}

	void OnPresentScreenInterstitial()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnPresentScreenInterstitial() Fired.");
	}

	void OnDismissScreenInterstitial()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnDismissScreenInterstitial() Fired.");
	}

	void OnLeaveApplicationInterstitial()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnLeaveApplicationInterstitial() Fired.");
	}

	void OnAdShown()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnAdShown() Fired.");
	}

	void OnAdHidden()
	{
		if (debug)
			Debug.Log(GetType().ToString() + " - OnAdHidden() Fired.");
	}
}
