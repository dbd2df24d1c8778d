/*
 * Keeps a boolean state and shows one of two sprite names on a button to match it. The state
 * starts from startingState, is forced false when the global audio volume is zero, and flips on
 * each click.
 */
using UnityEngine;

public class ToggleImage : MonoBehaviour {
	
    // Public vars ========================================================
    public string trueSpriteName;
    public string falseSpriteName;

    public UIButton button;
    public bool startingState = true;
    //=====================================================================


    // Properties ==========================================================
    public bool State
    {
        get;
        private set;
    }
    //======================================================================


    // When Start, set in a starting status
    void Start()
    {
        State = startingState;

		// Menu's Awake, which runs before Start, sets the volume to 0 when mute was saved, so the
		// button opens in its off look.
		if(AudioListener.volume == 0)
			State = false;

        if (State)
        {
            button.normalSprite = trueSpriteName;
        }
        else
        {
            button.normalSprite = falseSpriteName;
        }
    }


    // Switch the two texture when clicked
    public void OnClick()
    {
        State = !State;

        if (State)
        {
            button.normalSprite = trueSpriteName;
        }
        else
        {
            button.normalSprite = falseSpriteName;
        }
    }

}
