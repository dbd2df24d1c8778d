using UnityEngine;

public class GameController : MonoBehaviour {

    // GameController - Main game controller. Controls most game logic like
    // instantiating car prefab, counting game score etc ...

	public static GameController Instance;                        // Singelton instance
	
	public CarController carController;                           // Current CarController 
	public GameObject[] carModels;                                // Avaliable car models to select from
	public Transform carContainer;                                // Where to instatiate current car prefab
	public float carSpeed = 0;                                    // Current car speed 
	public float totalDistance = 0;                               // All time distance driven
	public float currentDistance = 0;                             // Current distance driven 
    public int carGear = 0;                                       // Current car gear
     
    private GameSettings gameSettings;                            // Game settings instance
	private GameUIController ui;                                  // GameUIController instance
	private float distance = 0;                                   // Helper
	private int maxCarSpeed = 0;                                   // Max allowed car speed

	void Awake () 
	{
		Instance = this;
	}

	
    // Get all references
	// Set currentCar to 0 if no GameSettings.Instance detected
	void Start () 
	{
		ui = GameUIController.Instance;
		
		gameSettings = GameSettings.Instance;
		// Both values are stored as ints, so any fraction of a unit driven is lost between
		// sessions.
		if(gameSettings)
		{
			// Get saved statistics
            totalDistance = PlayerPrefs.GetInt(gameSettings.totalDistancePrefName,0);
            currentDistance = PlayerPrefs.GetInt(gameSettings.currentDistancePrefName,0);
		}		
		
		if(gameSettings)
		{
			// selectedCar indexes carModels directly, so the shop item order has to match the
			// order of carModels.
			ActivateCar(gameSettings.selectedCar);
		}
		else
		{
			// Without GameSettings, as when the game scene is started on its own, the first car is
			// used and no distance is loaded or saved.
			ActivateCar(0);
		}
	}


    // Ask for some in-game statistics values 
	void Update () 
	{
		UpdateDistance();
		UpdateSpeed();
        UpdateGear(); 
	}

    
	// Will instantiate selected car prefab and
	// set selected car as currentCar so 
	// you can ask it for speed and stuff
	private void ActivateCar(int index)
	{

		GameObject child = Instantiate (carModels[index], Vector3.zero, Quaternion.identity) as GameObject;      
		child.transform.parent = carContainer;
        child.transform.localPosition = Vector3.zero;
		carController = child.GetComponent<CarController>();
		// CarUserControl.Instance has to exist before Start runs here, or input is never routed to
		// the new car.
		CarUserControl.Instance.SetCarController(carController);	
		
		// Send car max speed to UI controller
		ui.SetMaxCarSpeed((int)carController.MaxSpeed);
		
	}
	

    // Wuery current car distance stats every frame
	private void UpdateDistance()
	{
		if(carController)
		{
            // Calculate for how long distance was driven in current frame
            // Add it to totalDistance and currentDistance
            // Push result to update player's UI
            distance = Mathf.Abs( carController.CurrentSpeed * Time.deltaTime );
            totalDistance += distance;
            currentDistance += distance;
			// Cast to int only for display; the fractional part keeps building up in the float.
			ui.UpdateDistanceLabel((int)currentDistance);
		}
	}
	

    // Query current car speed stat every frame
    // Push result to update player's UI
	private void UpdateSpeed()
	{
		if(carController)
		{
            carSpeed = carController.CurrentSpeed;	
			ui.UpdateSpeedometer(carSpeed);
		}
	}
	

    // Query current car gear stat every frame
    // Push result to update player's UI
	private void UpdateGear()
	{
		if(carController)
		{ 
			carGear = carController.GearNum;
			ui.UpdateGearLabel(carGear, carSpeed);
		}
	}
	

	// Save total and current distance to PlayerPrefs
	public void SaveRecords()
	{
		if(gameSettings)
		{
			// Floats are truncated to int on save, e.g. 123.9 is stored as 123.
			PlayerPrefs.SetInt(gameSettings.totalDistancePrefName,(int)totalDistance);
			PlayerPrefs.SetInt(gameSettings.currentDistancePrefName,(int)currentDistance);
		}
	} 
}
