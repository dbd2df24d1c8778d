using UnityEngine;

public enum MusicPlayerMode
{
    RandomPlay,
    NormalPlay
}


// RequireComponent attribute to make sure will have component attached.
// Decided to have AudioSource in MusicPlayer.prefab script.
[RequireComponent(typeof(AudioSource))] 
public class MusicPlayer : MonoBehaviour {

    // MusicPlayer - Music playlist controller. 
    // Used for main menu mirthful tracks. 

    public static MusicPlayer Instance;                                                 // Singelton instance.

    
    public bool dontDestroy = false;                                                       // Keeps track of the object while switching scenes.
    public MusicPlayerMode musicPlayerMode = MusicPlayerMode.NormalPlay;                // Plan to add some types of playing music (random plat/normally etc...)


    public AudioClip[] playlist;                                                    // Playlist that contains tracks to play.
    private AudioSource audioSource;                                                    // Audio source component required by "RequireComponent" attribute.
    private int lastTrackID = -1;                                                       // ID of the track that has played last, -1 before the first.
    private int randomTrackID;                                                          // A track ID that will be chosen randomly.
    private bool canPlay = true;                                                        // Used to check for empty playlist and play randomly or not.

    // Use this for initialization if dontDestroy true keep this object across all scenes
    void Awake()                                                                        
    {
        if (dontDestroy)
        {
            // Check if instance already exists
            if (Instance != null)
            {
                // Instance already exists, destroy this gameObject
                Destroy(this.gameObject);
            }
            else
            {
                // No instance is currently defined, define this instance
                Instance = this;
                DontDestroyOnLoad(this);
            }
        }
        else
        {
            Instance = this;
        }
    }


    // Get AudioSource, unparent from parent and check if playlist is empty
    void Start()                                                                        
    {
        audioSource = GetComponent<AudioSource>();
        // Unparenting is needed for DontDestroyOnLoad, which only keeps root objects.
        transform.parent = null;
        
        // An empty playlist turns playback off for good, which keeps both play modes from indexing
        // an empty array.
        if (isEmpty())
        {
            canPlay = false;
        }
    }


    // Update is called once per frame
    void Update()
    {
        if (canPlay)
        {
            switch (musicPlayerMode)
            {
                case MusicPlayerMode.NormalPlay:
                    NormalPlay();
                    break;
                case MusicPlayerMode.RandomPlay:
                    RandomPlay();
                    break;
            }
        }
    }


    // Check medhod to play tracks randomly
    private void RandomPlay()
    {
        // The two-try reroll below only lowers the chance of a repeat; it does not rule one out.
        randomTrackID = Random.Range(0, playlist.Length);

        if (randomTrackID == lastTrackID)
        {
            randomTrackID = Random.Range(0, playlist.Length);
        }

        // A new ID is picked every frame, but it is only used once the current track has ended.
        if (!audioSource.isPlaying)
        {
            PlayNewTrack(randomTrackID);
            lastTrackID = randomTrackID;
        }
    }


    // Currently used method to play tracks sequentially 
    private void NormalPlay()
    {
        if (!audioSource.isPlaying)
        {
            // Increment happens before playing; lastTrackID starts at -1, so the first track played
            // is index 0.
            lastTrackID++;

            // Wraps back to 0 once past the last index; a list of one entry plays index 0 each
            // time.
            if (lastTrackID == playlist.Length)
            {
                lastTrackID = 0;
            }

            PlayNewTrack(lastTrackID);
        }
    }


    // Assigns track and plays it
    private void PlayNewTrack(int trackID)
    {
        audioSource.clip = playlist[trackID];
        audioSource.Play();
    }


    // Stop play by muting the whole thing (since no other sounds will be muted)
    private void StopPlay()
    {
        audioSource.mute = true;
    }


    // Enable play by unmutting
    private void StartPlay()
    {
        audioSource.mute = false;
    }


    // Check if playlist is empty and set playing allowness
    private bool isEmpty()
    {
        if (playlist.Length > 0)
        {
            return false;
        }

        return true;
    }
 
    

}
