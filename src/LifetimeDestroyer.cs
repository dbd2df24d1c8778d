using UnityEngine;

public class LifetimeDestroyer : MonoBehaviour {

    public float lifeTime = 1.0f; //Time to destroy drop, debug

	// Use this for initialization
	void Start () {
	
	}
	
	// Destroy game object after lifetime of its vanish
	void Update () {
        // Counts down in scaled time, so it freezes while timeScale is 0.
        lifeTime -= Time.deltaTime;

        // destroys
	   if(lifeTime <= 0)
            Destroy(gameObject);
	}
}
