/*
 * A window whose Close destroys it and plays the button sound.
 */
using UnityEngine;


public class Spells : MonoBehaviour {

	void Start () {
	
	}

	void Update () {

	}


	public void Close ()
	{
		Destroy (gameObject);
		AudioAssistant.Shot ("UIButton");
	}
}
