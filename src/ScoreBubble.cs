/*
 * Removes its own game object once the Animation component on it stops playing.
 */
using UnityEngine;

public class ScoreBubble : MonoBehaviour {

    public UnityEngine.UI.Text text;
    private Animation anim;

	// Use this for initialization
	void Awake () {
        anim = GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () {
        // Polled each frame; anim is cached in Awake, which runs before any Update.
        if (!anim.isPlaying)
        {
            Destroy(gameObject);
        }
	}

    private static Color[] colors = { new Color(1, 0.3f, 0.3f), new Color(0.3f, 1, 0.3f), new Color(0.3f, 0.8f, 1), new Color(1, 1, 0.3f), new Color(1, 0.3f, 1), new Color(1, 0.6f, 0.3f) };

    public int score = 0;
    public int colorID = -1;

}
