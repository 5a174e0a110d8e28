/*
 * Shows or hides the "new achievement" markers on this button and on "btnNewAchivements" under the
 * Gui canvas. Start sets the shared static HaveNew if any achievement is waiting. Update redraws
 * the markers only when that flag changes, so the achievements window clearing it in its Awake
 * hides them.
 */
using UnityEngine;
using System;

public class BtnAchivements : MonoBehaviour {
    public static bool HaveNew = false;

    private bool tmpNew = false;

    // Use this for initialization
    void Start () {
        CheckNew();
        SetNew();
    }

    /// <summary>
    /// Only ever sets HaveNew to true; a flag that is already set stays set.
    /// </summary>
    private void CheckNew()
    {
        foreach (AchivementType v in System.Enum.GetValues(typeof(AchivementType)))
        {
            if (Achivement.IsWait(v))
            {
                HaveNew = true;
                break;
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (tmpNew != HaveNew)
        {
            tmpNew = HaveNew;
            SetNew();
        }
    }

    private void SetNew()
    {
        if (transform.FindChild("New") != null)
        {
            transform.FindChild("New").gameObject.SetActive(HaveNew);
            GameObject.Find("Gui").transform.FindChild("Canvas").FindChild("btnNewAchivements").gameObject.SetActive(HaveNew);
        }
    }
}
