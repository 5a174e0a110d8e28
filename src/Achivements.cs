using UnityEngine;
using UnityEngine.UI;

public class Achivements : MonoBehaviour {
    public GameObject achivementPrefab;

    // One item per achievement under the window. The type is set on the prefab, so that the copy's
    // Awake reads its own saved state.
    void Start () {
        Transform window = transform.FindChild("Canvas").FindChild("Window");
        foreach (AchivementType type in System.Enum.GetValues(typeof(AchivementType)))
        {
            achivementPrefab.GetComponent<Achivement>().achivementType = type;
            GameObject item = Instantiate(achivementPrefab);
            item.name = type.ToString();
            item.transform.SetParent(window, false);
        }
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
