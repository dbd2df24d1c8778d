// Player prefs editor
public enum PlayerPrefsCollection
{
    LevelList,
    LastCompletedLevel,
    SoundVolume,
    RateUs,
    FarmState,
    Score
}

// Sprites types (at GADesigner) template
public enum SpriteName
{
    lock_off,
    lock_on
}

// Actitvity status collection
public enum ActivityStatusCollection
{
    Idle,
    Move,
    Push
}

// Card for farming cost 
public enum BuyType
{
	None,
	SlotBuy,
	SlotUpgrade
}
