using UnityEngine;
using UnityEngine.UI;

public class About : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Close()
    {
        // Destroys only this popup's own object.
        Destroy(transform.gameObject);
        AudioAssistant.Shot("UIButton");
    }
}
