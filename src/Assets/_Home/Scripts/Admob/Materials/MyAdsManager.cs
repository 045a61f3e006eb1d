/*
 * Holds one banner and one interstitial in static fields, so every instance and every static call
 * shares them across scenes. The first Awake builds both and starts loading them; later instances
 * skip setup. Showing and hiding do nothing in the editor, and each close replaces the
 * interstitial with a freshly loaded one.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class MyAdsManager : MonoBehaviour {

	private static BannerView bannerView;
	private static AdRequest request;
	public static InterstitialAd interstitial;
	static string BANNERID = "YOUR_BANNER_AD_UNIT_ID";
	static string INTERSTITITALID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	private static int numAdsShow = 0;
    static bool created = false;
	public static string myURL = "market://search?q=pub:Example+Studio";

	public static int GetNumAdsShow()
	{
		return numAdsShow;
	}

	public static void ShowMoreGame()
	{
		Application.OpenURL (myURL);
	}

	public static bool firstPlay = false;
	void Awake () {
		// A second instance, for example in a reloaded scene, returns here, so ads are not
		// requested again and the close handler is not added twice.
		if(bannerView != null)
		{
			return;
		}
			bannerView = new BannerView(BANNERID, AdSize.SmartBanner, AdPosition.Top);
			request = new AdRequest.Builder().Build();
			bannerView.LoadAd(request);
		interstitial = new InterstitialAd(INTERSTITITALID);
		interstitial.OnAdClosed += HandleInterstitialClosed;

		// Create an empty ad request.
		AdRequest requestA = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(requestA);
	}

	// Use this for initialization
	void Start () {
		// Every instance runs this, so each scene holding the component starts with the banner
		// hidden until ShowBanner is called.
		HideBanner ();
	}

	void NextScreen()
	{
		Application.LoadLevel ("Home");
	}

	// Update is called once per frame
	void Update () {

	}

	public static void ShowBanner()
	{

		if (Application.isEditor) {
			return;
		}
		bannerView.Show();
	}

	public static void HideBanner()
	{

		if (Application.isEditor) {
			return;
		}
		bannerView.Hide();
	}

	public static void ShowInterStitial()
	{

		if (Application.isEditor) {
			return;
		}

		// numAdsShow is static and never reset here, so at most four interstitials appear per app
		// run. A show is counted only when an ad was loaded.
		if (numAdsShow < 4) {

			if (interstitial.IsLoaded ()) {
				interstitial.Show ();
				numAdsShow++;
			}
		}
	}

	/// <summary>
	/// Builds and loads a new ad so one can be ready for the next ShowInterStitial. The handler is
	/// attached to that new object so the cycle repeats.
	/// </summary>
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		// Create an empty ad request.
		interstitial = new InterstitialAd(INTERSTITITALID);
		interstitial.OnAdClosed += HandleInterstitialClosed;
		AdRequest requestA = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(requestA);
		Debug.Log ("close called");
	}

	void OnDestroy()
	{
		 

		if (Application.isEditor ) {
			return;
		}
	}
}
