/*
 * A lose window: Restart replays the level through ButtonEvents, and Close removes the window and
 * returns to the level list.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Lose : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        // A press on the window's own buttons is left to their clicks.
        if ((Input.touchCount > 0 || Input.GetMouseButtonDown(0)) && !EventSystem.current.IsPointerOverGameObject())
        {
            // Any touch or click outside the UI leaves to the level list.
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
