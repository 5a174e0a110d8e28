using UnityEngine;

/// <summary>
/// A background grid square; it plays its jump clip when a tile is placed on it.
/// </summary>
public class Network : MonoBehaviour {
	public AnimationClip Jump;
	public AnimationClip FadeIn;

	private Animation anim;

	// Use this for initialization
	void Start () {
		anim = transform.GetComponent<Animation> ();
		anim.AddClip (FadeIn, FadeIn.name);
		anim.AddClip (Jump, Jump.name);
		anim.Play (FadeIn.name);
	}

	// Update is called once per frame
	void Update () {
	}

	public void JumpNetwork(){
		// anim is null before Start, so a jump requested before Start is ignored.
		if (anim != null) {
			anim.Stop ();
			anim.Play (Jump.name);
		}
	}
}
