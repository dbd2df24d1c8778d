using UnityEngine;

public class AxisTouchButtonNGUI : MonoBehaviour
{
    // designed to work in pair with another axis touch button
    // (typically with one having -1 and one having 1 axisValues)
	public string axisName = "Horizontal";								// The name of the axis
	public float axisValue = 1f;										// The axis that the value has
	public float responseSpeed = 3;
	public float returnToCentreSpeed = 3f;

    private AxisTouchButtonNGUI pairedWith;								// Which button this one is paired with
	private Rect rect;
	private CrossPlatformInput.VirtualAxis axis;
    private bool pressedThisFrame;										
    private float axisCentre;											
	public bool pressed;
	
	void OnEnable()
	{
        // Create references
		axis = CrossPlatformInput.VirtualAxisReference(axisName) ?? new CrossPlatformInput.VirtualAxis(axisName);
		FindPairedButton();
	}

    void FindPairedButton()
    {
        // Get all buttons with same axisName as used on this buttons script
        // add on /this/ buttons axisValue and divide it by 2, this results in axisCentre for this button
        var otherAxisButtons = FindObjectsOfType(typeof (AxisTouchButtonNGUI)) as AxisTouchButtonNGUI[];

        if (otherAxisButtons != null)
        {
            for (int i = 0; i < otherAxisButtons.Length; i++)
            {
                // If more than two buttons share an axis name, the last match found wins both the
                // pairing and the centre.
                if (otherAxisButtons[i].axisName == axisName && otherAxisButtons[i] != this)
                {
                    pairedWith = otherAxisButtons[i];
                    // The centre is the midpoint of the two paired values, e.g. 1 and -1 give 0,
                    // and 1 and 0 give 0.5. With no paired button it stays 0.
                    axisCentre = (axisValue + otherAxisButtons[i].axisValue) / 2;
                }
            }

        }
    }


	void OnDisable()
	{
        // When button disabled remove references
		axis.Remove();
	}
	

	void Update ()
	{
        // Cleared every frame so that LateUpdate only recentres the axis on frames where this
        // button was not held.
        pressedThisFrame = false;

	    if (pressed)
	    {
		    // Moves toward this button's axisValue by at most responseSpeed per second, so with a
		    // speed of 3 a full swing from -1 to 1 takes about 0.67 s.
		    axis.Update(Mathf.MoveTowards(axis.GetValue, axisValue, responseSpeed*Time.deltaTime));
		    pressedThisFrame = true;
	    }
	}

    // Return the axis to its centre in LateUpdate while not pressed.
    void LateUpdate()
    {
        // Recentring runs at returnToCentreSpeed, so a speed of 3 moves 3 units per second. It runs
        // while neither button of the pair is held, from the one on whose side of the centre the
        // axis is, so that the shared axis is moved once a frame.
        if (!pressedThisFrame && !(pairedWith && pairedWith.pressedThisFrame)
            && (axis.GetValue - axisCentre) * (axisValue - axisCentre) > 0)
		    axis.Update(Mathf.MoveTowards(axis.GetValue, axisCentre, returnToCentreSpeed*Time.deltaTime));
    }

    void OnPress(bool isPress)
    {
        pressed = isPress;
    }
}
