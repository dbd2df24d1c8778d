/*
 * Menu states and menu kinds that Menu reads to decide what to show.
 */
using UnityEngine;

public enum MenuState
{
    None,
    Game,
    MainMenu,
    PauseGame,
    WinMenu,
    LooseMenu,
	LevelSelect
}

public enum MenuType
{
    MainMenu,
    GameMenu
}
