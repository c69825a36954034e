/*
 * Calls Application.Quit when the left mouse button goes down over this object's GUITexture. Only
 * Update does any work.
 */
using UnityEngine;

[System.Serializable]
public class QuitGame : MonoBehaviour {
	
	public string levelToLoad;
	private GameManager gameManagerScript;
	public bool nivelDesbloqueado;
	private GUITexture levelStars;
	
	// Use this for initialization
	void Start () {
	}
	
	void Update () {
		
		if (Input.GetMouseButtonDown(0) && guiTexture.HitTest (Input.mousePosition)) {
			// Application.Quit has no effect when running inside the editor.
			Application.Quit();
		}
	}
}
