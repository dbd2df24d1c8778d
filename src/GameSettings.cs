using UnityEngine;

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

	}


	// Update is called once per frame
	void Update () 
	{
	
	}


	public void ReloadNormalBanner()
	{

	}


	public void ShowInterstitialBanner()
	{

	}


	public void SaveToLeaderBoard()
	{

	}

}
