/*
 * A help window whose Close destroys it and plays a button sound.
 */
using UnityEngine;

public class Help : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    public void Close()
    {
        DestroyObject(transform.gameObject);
        AudioAssistant.Shot("UIButton");
    }

}
