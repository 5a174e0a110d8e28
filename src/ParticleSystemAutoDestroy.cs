/*
 * Destroys its object once its particle system's duration has passed after Start.
 */
using UnityEngine;

public class ParticleSystemAutoDestroy : MonoBehaviour {

	void Start () {
        ParticleSystem ps = gameObject.GetComponent<ParticleSystem>();

        Destroy(gameObject, ps.duration);
    }

	void Update () {
	
	}
}
