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
        // Scaled by the first frame's deltaTime, then applied every frame without scaling, so the
        // speed depends on that first frame's rate.
        moveDirection = new Vector3(Random.Range(-.5f, .5f)*Time.deltaTime, Random.Range(.1f, .4f)*Time.deltaTime, 0);
	}
	
	// Update is called once per frame
	void Update ()
	{
        transform.Translate(moveDirection);
        // Fades linearly from 1 to 0 over fadeTime seconds and is destroyed once it reaches 0.
        float fadeAmount = 1.0f - (Time.time - startTime) / fadeTime;
        label.alpha = fadeAmount;
        if (fadeAmount <= 0)
        {
            Destroy(gameObject);
        }
	}
}
