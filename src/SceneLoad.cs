using UnityEngine;
using System.Collections;

[System.Serializable]
public class SceneLoad : MonoBehaviour {

	public int time;
	public string sceneName;
	// Inicio del nivel
	void Start () {
		StartCoroutine(LoadScene(sceneName,time));
	}

	/// <summary>
	/// Waits the given whole seconds, then replaces the current scene with sceneName.
	/// </summary>
	IEnumerator LoadScene(string sceneName,int time){
		yield return new WaitForSeconds(time);
		Application.LoadLevel(sceneName);
	}
}	
