using UnityEngine;
using UnityEngine.UI;

public class AchivementMessage : MonoBehaviour {
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void Message(AchivementType _type)
    {
        transform.FindChild("DescriptionText").GetComponent<Text>().text = Achivement.GetDescription(_type);
    }

    public void Close()
    {
        // Destroys the whole root hierarchy, so this message must be placed at the top of its own
        // hierarchy.
        Destroy(transform.root.gameObject);
    }
}
