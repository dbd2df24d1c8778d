using UnityEngine;

public class CarUserControl : MonoBehaviour {

    // CarUserControl - Hands player's input to the current car every frame.

	public static CarUserControl Instance;                        // Singelton instance

	private CarController carController;                          // Car that gets the input

	void Awake () 
	{
		Instance = this;
	}


	public void SetCarController(CarController car)
	{
		carController = car;
	}


	// Accelerometer controls drive by tilting the device, else the Gas/Brake pedals move the axis
	void Update () 
	{
		if(carController)
		{
			if(GameSettings.Instance && GameSettings.Instance.controlsType == ControlsType.Accelerometer)
				carController.Move(Input.acceleration.x);
			else
				carController.Move(CrossPlatformInput.GetAxis("Horizontal"));
		}
	}
}
