using UnityEngine;

public class Lose : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        if (Input.touchCount > 0 || Input.GetMouseButtonDown(0))
        {
            Close();
        }
        
    }

    public void Restart()
    {
        GameObject.Find("Gui").transform.FindChild("ButtonEvents").GetComponent<ButtonEvents>().LevelPlayClick();
    }

    public void Close()
    {
        DestroyObject(transform.gameObject);
        GameObject.Find("Gui").transform.FindChild("ButtonEvents").GetComponent<ButtonEvents>().GotoLevelsClick();
    }

}
