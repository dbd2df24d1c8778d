using UnityEngine;

public class OpenUrl : MonoBehaviour {
	
    // Public vars ==============================================
    public string andoidURL;

    
	// At AWake 
	void Awake()
    {

    }


    // When button clicked link it to mobile website
    void OnClick()
    {
        Application.OpenURL(andoidURL);
    }

}
