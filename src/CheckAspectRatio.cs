/*
 * Enables one of two cameras at start, chosen by the screen's width-to-height ratio.
 */
using UnityEngine;

public class CheckAspectRatio : MonoBehaviour {

	public GameObject CameraHD;
	public GameObject CameraTablet;
	
	float aspectRatio;

	// Use this for initialization
	void Start () {
	
		aspectRatio = (float)Screen.width / Screen.height;
		
		// For example, 1920x1080 gives about 1.78 and picks HD, while 1024x768 gives 1.33 and
		// picks tablet.
		if (aspectRatio >= 1.59) {
		
			CameraHD.SetActive(true);
			CameraTablet.SetActive(false);
			
		} else {
		
			CameraHD.SetActive (false);
			CameraTablet.SetActive(true);
		
		}
		
	}

}
