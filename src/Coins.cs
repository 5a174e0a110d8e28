/*
 * Flies a coin toward (0, 4) at 0.3 units per frame while keeping its z, then plays the coin sound
 * and destroys itself.
 */
using System;
using UnityEngine;

public class Coins : MonoBehaviour {
	private float speed = 0.3f;
	private Vector3 target = new Vector3 (0, 4, -5);
	// Use this for initialization
	void Start () {		
	}
	
	// Update is called once per frame
	void Update () {
		if (Vector3.Distance (transform.position, target) > speed) {
			Vector3 vect = target - transform.position;			
			vect.Normalize ();			
			transform.position += new Vector3 (vect.x * speed, vect.y * speed, 0);
		} else {
			AudioAssistant.Shot ("Coins");
			DestroyObject (gameObject);
		}
	}
}
