/*
 * Runs a repeating cycle three dayTimeSec long from Update: plain day first, then the night lamp
 * and fader fade in, then fade out before the timer resets. The fader gets half the lamp's alpha,
 * and isDay turns false between 1.5 and 2.5 periods.
 */
using UnityEngine;

public class DayNightSystem : MonoBehaviour
{
    public static DayNightSystem Instance;

    public UISprite nightLamp;
    public UITexture nightFader;

    private float currentTimer;
    public float dayTimeSec = 5f;

    public bool isDay = true;

    private void Awake()
    {
        Instance = this;
    }

	// Use this for initialization
	void Start ()
    {
	

	}
	
	// Update is called once per frame
	void Update ()
    {
        DayNightCycle();
	}

    private void DayNightCycle()
    {
        currentTimer += Time.deltaTime;

        // Checked first, so after the reset to zero the later checks fail this frame.
        if (currentTimer >= dayTimeSec * 3)
        {
            DayStart();
        }

        if (currentTimer >= dayTimeSec)
        {
            NightStart();
        }

        // Past two periods NightStart has already run, so this overwrites its alpha with the
        // fade-out.
        if (currentTimer >= dayTimeSec * 2)
        {
            NightEnd();
        }

        if (currentTimer >= dayTimeSec * 2.5 && isDay == false)
        {
            isDay = true;
        }

        if (currentTimer >= dayTimeSec * 1.5 && currentTimer < dayTimeSec * 2.5 && isDay == true)
        {
            isDay = false;
        }
    }

    private void DayStart()
    {
        currentTimer = 0;
        this.nightLamp.alpha = 0f;
        this.nightFader.alpha = 0f;
    }

    private void NightStart()
    {
        // With dayTimeSec 5 and timer 7.5, alpha is 0.5 and the fader gets 0.25.
        float alphaValue = (currentTimer - dayTimeSec) / (dayTimeSec);
        this.nightLamp.alpha = alphaValue;
        this.nightFader.alpha = alphaValue / 2;
    }

    private void NightEnd()
    {
        float alphaValue = (1 - (currentTimer - dayTimeSec * 2) / (dayTimeSec));
        this.nightLamp.alpha = alphaValue;
        this.nightFader.alpha = alphaValue / 2;
    }
}
