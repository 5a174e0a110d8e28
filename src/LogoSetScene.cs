using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoSetScene : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Any click or touch leaves the logo screen, so this can run on several frames before the
        // scene changes.
        if (Input.GetMouseButtonDown(0) || Input.touchCount > 0)
        {
            SetScene();
        }
	}

    public void SetScene()
    {
        GameObject.Find("Gui").transform.FindChild("Canvas").FindChild("Loading").gameObject.SetActive(true);
        SceneManager.LoadScene("MenuScene");
    }
}
