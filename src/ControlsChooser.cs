/*
 * Shows or hides the controls panel and, on a choice, stores the control type in GameSettings,
 * then loads the game scene.
 */
using UnityEngine;

public class ControlsChooser : MonoBehaviour {

    public GameObject controlsContainer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OpenControlsChooser()
    {
        controlsContainer.SetActive(true);
    }

    public void CloseControlsChooser()
    {
        controlsContainer.SetActive(false);
    }

    public void SelectAcceleration()
    {
        // Set before LoadLevel; GameSettings survives the scene change, and the game scene's
        // GameUIController reads this value to enable matching controls.
        GameSettings.Instance.controlsType = ControlsType.Accelerometer;

        Application.LoadLevel("game");
    }

    public void SelectSimpleControls()
    {
        GameSettings.Instance.controlsType = ControlsType.Simple;

        Application.LoadLevel("game");
    }
}
