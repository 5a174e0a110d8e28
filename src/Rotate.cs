using UnityEngine;

public class Rotate : MonoBehaviour {

    public float speed = -0.5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


        // Rotates by a fixed angle per frame, not per second, so the spin speed follows the frame
        // rate.
        transform.Rotate(0f, 0f, speed);
	}
}
