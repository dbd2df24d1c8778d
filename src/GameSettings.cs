using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public enum ControlsType
{
    Simple,
    Accelerometer
}

public class GameSettings : MonoBehaviour {


    // GameSettings - Singelton class. Survive levels switching, contains game settings

	public static GameSettings Instance;						// Singelton instance

	public ControlsType controlsType = ControlsType.Simple; 			
	public int selectedCar = 0; 								// 0 is default, find how models are mapped in GameController

	/// <summary>
	/// When unchecked, every scene's copy replaces Instance and none of them survives a scene load.
	/// </summary>
	public bool dontDestroy = true;						    	// For debugging singelton instance purposes. Leave checked
    // PlayerPrefs for saving distance statistics
	public string totalDistancePrefName = "TotalDistance";			
	public string currentDistancePrefName = "CurrentDistance";
    // Ad units and leaderboard
	public string bannerUnitId;
	public string interstitialUnitId;
	public string leaderboardId;

	private IGoogleMobileAdsBannerClient banner;				// Banner shown
	private IGoogleMobileAdsInterstitialClient interstitial;	// Next interstitial to show


    // Singelton instance
	void Awake() 
	{
	    // Check if instnace already exists, if so destroy this object
	    // else, keep it just across different scenes
		if (dontDestroy)
		{	
			// Check if instance already exists
			if (Instance != null)
			{
				// Instance already exists, destroy this gameObject
				Destroy(this.gameObject);
			}
			else
			{
				// No instance is currently defined, define this instance
				Instance = this;
				// Only the first instance is kept; later copies in reloaded scenes destroy
				// themselves, so settings set in the menu reach the game scene.
				DontDestroyOnLoad(this);
			}
		}
		else
		{
			Instance = this;
		}
	} 


	// Use this for initialization
	void Start () 
	{
		LoadInterstitial();
	}


	// Update is called once per frame
	void Update () 
	{
	
	}


	public void ReloadNormalBanner()
	{
		if (banner != null)
			banner.DestroyBannerView();

		banner = new StandInAdClient();
		banner.CreateBannerView(bannerUnitId, AdSize.Banner, AdPosition.Bottom);
		banner.LoadAd(new AdRequest());
		banner.ShowBannerView();
	}


	public void ShowInterstitialBanner()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.ShowInterstitial();
			LoadInterstitial();
		}
	}


	private void LoadInterstitial()
	{
		interstitial = new StandInAdClient();
		interstitial.CreateInterstitialAd(interstitialUnitId);
		interstitial.LoadAd(new AdRequest());
	}


	// Report saved total distance to the leaderboard
	public void SaveToLeaderBoard()
	{
		Social.ReportScore(PlayerPrefs.GetInt(totalDistancePrefName, 0), leaderboardId, success => { });
	}

}
