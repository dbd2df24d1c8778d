using UnityEngine;

public class ScoreTextScript : MonoBehaviour
{

    UILabel label;
    public float fadeTime = 1;
    float startTime;
    Vector3 moveDirection;

	// Use this for initialization
	void Start ()
	{
        label = GetComponent<UILabel>();
	    startTime = Time.time;
        // Drift per second, scaled by each frame's deltaTime in Update.
        moveDirection = new Vector3(Random.Range(-.5f, .5f), Random.Range(.1f, .4f), 0);
	}
	
	// Update is called once per frame
	void Update ()
	{
        transform.Translate(moveDirection * Time.deltaTime);
        // Fades linearly from 1 to 0 over fadeTime seconds and is destroyed once it reaches 0.
        float fadeAmount = 1.0f - (Time.time - startTime) / fadeTime;
        label.alpha = fadeAmount;
        if (fadeAmount <= 0)
        {
            Destroy(gameObject);
        }
	}
}
