using UnityEngine;
using UnityEngine.UI;

public class Title : MonoBehaviour {
    // Use this for initialization
    void Start () {
	    
	}
	
	void Awake () {
        // Worlds are stored from 0 and shown from 1.
        transform.GetComponent<Text>().text = string.Format("World {0}", MapLevels.CurrentWorld + 1);
	}

    // Update is called once per frame
    void Update () {

    }
}
