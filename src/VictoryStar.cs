/*
 * Plays the sound numbered by starId, but only while this star's Full child is active.
 */
using UnityEngine;

public class VictoryStar : MonoBehaviour {

	public void PlaySound (int starId)
	{
		if (transform.FindChild ("Full").gameObject.active) {

			AudioAssistant.Shot ("Star" + starId);
		}
	}
}
