/*
 * Loads and shows Google Mobile Ads banner and interstitial ads from one object that survives
 * scene loads. Start builds both ads and starts loading them, ShowBanner and showinterstitial
 * display them, and RequestInterstetials swaps in a newly loaded interstitial. Calls made before
 * Start runs find null ad fields.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

public class AdsScript : MonoBehaviour
{

	private InterstitialAd interstitial;
	private BannerView BannerAd;
	AdRequest request;
	AdRequest bannerRequest;
	bool loaded;


	private static AdsScript myInstance;

    // this GET and propertie is for easier controle 
    public static AdsScript Instance
    {
        get {
			// The first lookup searches the scene and caches the result; it stays null while no
			// AdsScript exists.
			if ( myInstance == null )
			{
				myInstance = FindObjectOfType( typeof( AdsScript ) ) as AdsScript;
			}
           
            return  myInstance;
        }

    }


    void Awake()
    {
        // Keeps the loaded ads when the scene changes.
        DontDestroyOnLoad(gameObject);
    }


    void Start()
	{

		interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
		request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
		interstitial.LoadAd(request);
		interstitial.AdLoaded += Handleadloaded;
		BannerAd = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
		bannerRequest = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
		BannerAd.LoadAd(bannerRequest);
	}


	public void ShowBanner()
	{
		BannerAd.Show();

	}

	public void RequestInterstetials()
	{

		// Releases the current interstitial before replacing it, so only one is held.
		interstitial.Destroy();
		interstitial = new InterstitialAd("YOUR_SECOND_INTERSTITIAL_AD_UNIT_ID");
		request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
		interstitial.LoadAd(request);
		interstitial.AdLoaded += Handleadloaded;

	}

	public void Handleadloaded(object sender, System.EventArgs arg)
	{
		loaded = false;
	}

	public void showinterstitial()
	{
		print("showing the ad ");
		interstitial.Show();
    }


	public void showBanner()
	{
	}

	void Update()
	{

	}
    void OnDestroy()
    {
        print("banner destroyed");
        // Releases whichever interstitial is current when this object goes away.
        interstitial.Destroy();
    }
}
