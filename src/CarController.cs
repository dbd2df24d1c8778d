using UnityEngine;

public class CarController : MonoBehaviour {

    // CarController - Drives the car. Keeps its speed and gear and moves it along x.

	public float maxSpeed = 60;                                   // Top speed, forward and in reverse
	public float acceleration = 10;                               // Speed change per second
	public int gears = 5;                                         // Number of forward gears

	private float currentSpeed = 0;                               // Signed speed, negative when reversing


	public float MaxSpeed
	{
		get { return maxSpeed; }
	}


	public float CurrentSpeed
	{
		get { return currentSpeed; }
	}


	// 0 to gears-1: the speed range split into equal bands
	public int GearNum
	{
		get { return (int)Mathf.Clamp(Mathf.Abs(currentSpeed) / maxSpeed * gears, 0, gears - 1); }
	}


	// Called every frame with input in -1..1: speed moves toward input times MaxSpeed,
	// so without input the car slows to a stop
	public void Move(float input)
	{
		currentSpeed = Mathf.MoveTowards(currentSpeed, input * maxSpeed, acceleration * Time.deltaTime);
		transform.Translate(new Vector3(currentSpeed * Time.deltaTime, 0, 0));
	}
}
