/*
 * A message window: Show sets the text and sets up the OK button. With a callback it becomes a
 * confirm dialog with Cancel; without one it shows a single centered OK.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class MessageBox : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }

    public void Show(string text, UnityAction func = null)
    {
        transform.FindChild("Canvas").FindChild("Window").FindChild("Text").GetComponent<Text>().text = text;
        Transform btnOk = transform.FindChild("Canvas").FindChild("Window").FindChild("btnOk");
        Transform btnCancel = transform.FindChild("Canvas").FindChild("Window").FindChild("btnCancel");
        // Clears earlier OK listeners so that a reused box does not run an old callback.
        btnOk.GetComponent<Button>().onClick.RemoveAllListeners();
        btnCancel.gameObject.SetActive(func != null);

        if (func != null)
        {
            // Close is added before func, so the box is removed and then the callback runs.
            btnOk.GetComponent<Button>().onClick.AddListener(Close);
            btnOk.GetComponent<Button>().onClick.AddListener(func);
            // Both buttons sit side by side at x -1.4 and 1.4; when OK is alone it is centered at
            // x 0.
            btnOk.position = new Vector3(-1.4f, -1f, 0);
            btnCancel.position = new Vector3(1.4f, -1f, 0);
        }
        else
        {
            btnOk.GetComponent<Button>().onClick.AddListener(Close);
            btnOk.position = new Vector3(0, -1f, 0);
        }
    }

    public void Close()
    {
        DestroyObject(transform.gameObject);
        AudioAssistant.Shot("UIButton");
    }

}
