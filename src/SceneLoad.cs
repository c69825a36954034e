using UnityEngine;
using System.Collections;

[System.Serializable]
public class SceneLoad : MonoBehaviour {

	public int time;
	public string sceneName;
	// Inicio del nivel. With no sceneName (the loading scene) it opens the scene that the menu chose.
	void Start () {
		StartCoroutine(LoadScene(string.IsNullOrEmpty(sceneName) ? GameManager.screenToActivate : sceneName,time));
	}

	/// <summary>
	/// Waits the given whole seconds, then replaces the current scene with sceneName.
	/// </summary>
	IEnumerator LoadScene(string sceneName,int time){
		yield return new WaitForSeconds(time);
		Application.LoadLevel(sceneName);
	}
}	
