using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]					// AudioSource component is mounted and required 
														// AudioController plays audio
public class AudioController : MonoBehaviour {
	
    // AudioController - Controls audio play and mute. Handles throttle sound.

	public static AudioController Instance;				// Singleton instance
	

	// Dictionary - collection of key->value pairs
	// All sounds will be kept here
	private Dictionary<string,AudioClip> sounds = new Dictionary<string, AudioClip>();

	public AudioSource[] sources;						// Keeps actual engine sound and throttle sound
	

	void Awake()
	{
		Instance = this;
		GetAllSounds();
	}
	

	// Use this for initialization
	void Start () 
	{

	}
	

	// Update is called once per frame
	void Update () 
	{

	}
	

	// Load all AudioClips located in Audio folder and keep them
	// in Dictionary for quick acces
	private void GetAllSounds()
	{
		Object[] l_soundsCollection;

		l_soundsCollection = Resources.LoadAll("Audio");

		 // Everything under Resources/Audio has to be an AudioClip, or the foreach cast throws.
		 // Two clips with the same name make Add throw.
		 foreach (AudioClip l_sound in l_soundsCollection)
         {
            sounds.Add(l_sound.name, l_sound);
         }
	}
	

	// Finds AudioClip by string name passed to this function
	// and plays one-shot sound rather than looped
	public void PlaySound(string name)
	{
		// A new sound is dropped while one is still playing. An unknown name throws
		// KeyNotFoundException.
		if (!audio.isPlaying) 
			audio.PlayOneShot(sounds[name]);
	}
	

	// Mute audio sources. 
	public void MuteSounds(bool flag)
	{
	    foreach (AudioSource aSource in sources)
        {
            aSource.mute = flag;
        }
	}

	
}
