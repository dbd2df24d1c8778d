using UnityEngine;

public class GameUIController : MonoBehaviour {
	
    // GameUICOntroller - Controls all UI elemens and its' animations. 
    
    public static GameUIController Instance;                    // Singelton instance 
   
    public GameObject accelerometerControls;                    // Accelerometer controls 
	public GameObject simpleControls;                           // Simple up down right left controls
	
	public UILabel gearLabel;                                   // 3D labels
	public UILabel distanceLabel;								//
	public Transform speedometerSprite;							// 2D speedometer needle
	
	public Vector2 speedometerAngles = new Vector2(132,-132);	// Speedometer needle angles, from start to end
	public float nStep = 0.5f;									// In game gear switching step
	public float speedometerMaxAngleK = 1f;						// Car dependant speedometer needle rotation.
	
    // Helpers 
	private GameSettings gameSettings;							// GameSettings instance
	private Vector3 speedometerRotation;						// Temp speedometer needle rotation
	private int maxCarSpeed = 0;								// Temp max car speed
	

	void Awake () 
	{
		Instance = this;
		
        // Initialize speedometer needle rotation use start speedometer angle
		speedometerRotation = new Vector3(0, 0, speedometerAngles.x);
	}
	

	// Use this for initialization
	void Start () 
	{
		gameSettings = GameSettings.Instance;
		ChooseControlType();
	}
	

	// Update is called once per frame
	void Update () 
	{

	}
		

    // Used to choose which in game UI controls to activate
    // This is not that great, but let's leave it here for a while
    // Because many things currently bind to this approach
	private void ChooseControlType()
	{
		if(gameSettings)
		{
		  	// Without GameSettings, neither control set is switched, so both keep their scene
		  	// defaults.
		  	switch(gameSettings.controlsType)
		 	{
		    	case ControlsType.Simple:
					simpleControls.SetActive(true);
					accelerometerControls.SetActive(false);
					break;
				case ControlsType.Accelerometer:
					simpleControls.SetActive(false);
					accelerometerControls.SetActive(true);
					break;
			}
		}
	}
	

    // Based on actuall input values determine which gear to display
	public void UpdateGearLabel(int gearValue, float speedValue)
	{
		// Gear numbers are shown counting from 1, so GearNum 0 displays as "1".
		string gearText = (gearValue+1).ToString();
		
		// Below -nStep the label shows reverse; within ±nStep it shows "P" whatever the gear is.
		if(speedValue < -nStep) 
		{gearText = "R";} 
		else 
		if(speedValue < nStep && speedValue > -nStep)
		{gearText = "P";}
		
		gearLabel.text = gearText;
	}
	

    // Update distance counter
	public void UpdateDistanceLabel(int value)
	{
		distanceLabel.text = value.ToString ();
	}
	

    // Update speedometer needle angle
	// But first [-132; 132] angles introduced by 
	//	designer need to be fitted for current car speed settings
	// Used for [0; 60] range to deal with float values
	public void UpdateSpeedometer(float value)
	{	
		// The needle starts at 132 and turns toward -132*K by 10 degrees per speed unit times K.
		// Example: max speed 60 gives K 1; speed 6 gives 132 - 60 = 72.
		speedometerRotation.z = Mathf.Clamp(speedometerAngles.x - value * 10 * speedometerMaxAngleK, speedometerAngles.y * speedometerMaxAngleK, speedometerAngles.x);
		
		speedometerSprite.localRotation = Quaternion.Euler (speedometerRotation);
	}
	

	// Fit speedometer needle angles like said in UpdateSpeedometer
	public void SetMaxCarSpeed(int value)
	{
		maxCarSpeed = value;
		// K is max speed over 60, e.g. 120 gives 2. Dividing by 60f keeps the result from being
		// cut down by integer division.
		speedometerMaxAngleK = maxCarSpeed / 60f;
	}
}
