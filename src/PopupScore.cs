/*
 * Moves a score text's parent under the Gui canvas, sets the text's color and string, and destroys
 * that parent when asked.
 */
using UnityEngine;

public class PopupScore : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		if (canvas == null)
		{		
			canvas = GameObject.Find ("Gui").transform.FindChild ("Canvas").gameObject;	
		}
		if (canvas != null)
		{	
			// Reparents the parent so the whole popup sits under the canvas.
			transform.parent.SetParent (canvas.transform);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public GameObject canvas;

	public void SetColor(Color _color, string _score)
	{
		GetComponent<UnityEngine.UI.Text> ().color = _color;
		GetComponent<UnityEngine.UI.Text> ().text = _score;
	}

	public void Destroy()
	{					
		DestroyObject (transform.parent.gameObject);
	}
}
