using UnityEngine;
using UnityEngine.UI;

public class Achivements : MonoBehaviour {
    public GameObject achivementPrefab;

    // Use this for initialization
    void Start () {
	
	}

    void Awake()
    {
        // Opening the list counts as seeing new achievements, which clears the markers that
        // BtnAchivements watches.
        BtnAchivements.HaveNew = false;
    }
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void Close()
    {
        Destroy(transform.gameObject);
        AudioAssistant.Shot("UIButton");
    }
}
