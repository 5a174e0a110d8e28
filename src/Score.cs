using UnityEngine;

public class Score : MonoBehaviour {

	// Use this for initialization
	void Start () {    
        // Start always shows 11, overwriting whatever the label held.
        text.text = 11.ToString();     
	}
	
	// Update is called once per frame
	void Update () {        
	}

    public UnityEngine.UI.Text text;
}
