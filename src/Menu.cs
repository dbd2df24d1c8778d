using UnityEngine;

public class Menu : MonoBehaviour {

    // Menu - Controls in game menu and main menu adding it's functionality 

    public static Menu Instance;                            // Singelton instance

    // Menu instance variables

    public MenuType menuType;                               // Possible menu types
    public MenuState state;                                 // Possible menu states

    public GameObject gameMenuButton;                       // In game menu button
    public GameObject gameMenu;                             // In game menu container
    public GameObject winMenu;                              // Win menu container
    public GameObject looseMenu;                            // Loose menu container


	private bool audioMuted = false;						// Control actual game audio
	private int audioVol = 1;								//


	private void Awake()
	{
		Instance = this;
        
        // First launch setup audioVol variable an maybe some crap
		audioVol = PlayerPrefs.GetInt("AudioMute", 1);
		AudioListener.volume = audioVol;

		if(audioVol == 0)
		{
			audioMuted = true;
		}
		else
		{
			audioMuted = false;
		}

        // Set game scene time scale and screen power save
		Time.timeScale = 1;

		// Scene names are hard-coded; any other scene leaves state at its serialized value.
		if (Application.loadedLevelName == "game")
		{
			state = MenuState.Game;
		}
		else if (Application.loadedLevelName == "menu")
		{
			state = MenuState.MainMenu;
		}
        
        // Keeps the screen on during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

	
	// Use this for initialization
	void Start () 
    {

    }
	

	// Shows game canvas and updates game states
	void Update () 
	{
        if (menuType == MenuType.GameMenu)
        {
            switch (state)
            {
                case MenuState.WinMenu:
                    // Runs every frame while in that state, so SetActive and MuteSounds are called
                    // again on each frame.
                    ShowWinMenu();
                    break;
                case MenuState.LooseMenu:
                    ShowLooseMenu();
                    break;
                case MenuState.PauseGame:
                    break;
                case MenuState.Game:
                    break;
            }
			
			// Switch AudioListener.volume depending on menu state if sound is not muted
			if(!audioMuted)
			{
				// Non-game states duck the volume to 0.3 instead of silencing it, and this is
				// skipped entirely while muted.
				if(state == MenuState.Game)
					AudioListener.volume = audioVol;
				else
					AudioListener.volume = 0.3f;
			}
				
        }
	}

	
    // Used to set in-game menu audio mute/unmute states
	public void MuteSound()
	{
		audioMuted = !audioMuted;
		
		// Saved straight away so the mute choice carries over to the next launch.
		audioVol = audioMuted?0:1;					
		AudioListener.volume = audioVol;
		
		PlayerPrefs.SetInt("AudioMute", audioVol);
		PlayerPrefs.Save();
	}

	
    // Quit game
    public void QuitGame()
    {
        Application.Quit();
    }
	


    // Show in game menu and pauses the game
    public void ShowGameMenu()
    {
        state = MenuState.PauseGame;

        // Time scale 0 freezes physics and deltaTime-based motion; CloseGameMenu sets it back to
        // 1.
        Time.timeScale = 0;

        gameMenu.SetActive(true);
        gameMenuButton.SetActive(false);
    } 
    

    // Displays Winning menu
    private void ShowWinMenu()
    {
        winMenu.SetActive(true);
        AudioController.Instance.MuteSounds(true);
        gameMenuButton.SetActive(false);
    }


    // Displays Game Over menu
    private void ShowLooseMenu()
    {
        Time.timeScale = 0;
        looseMenu.SetActive(true);
        AudioController.Instance.MuteSounds(true);
        gameMenuButton.SetActive(false);
    }

	
    // Close all visible menu
    private void CloseAllMenu()
    {
        winMenu.SetActive(false);
        looseMenu.SetActive(false);
        gameMenu.SetActive(false);
        Time.timeScale = 1;
    }


    // Close in game menu and resume game  
    public void CloseGameMenu()
    { 
        state = MenuState.Game;
        Time.timeScale = 1;
        gameMenu.SetActive(false);
        gameMenuButton.SetActive(true);
    }


    // Sets game state to Game over
    public void GameOver()
    {
        state = MenuState.LooseMenu; 
    }


    // Sets game to Winning state
    public void Win()
    {
        state = MenuState.WinMenu;
    }

}
