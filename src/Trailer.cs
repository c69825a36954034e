/*
 * On Start, finds the LevelManager component on the object tagged LevelManager. On a collision
 * with any collider not named Ground or Acoplado, while LevelManager.gameEnded is false, it plays
 * CrashSound once and calls GameOver with a crash message.
 */
using UnityEngine;

[System.Serializable]
public class Trailer : MonoBehaviour {
	
	/**LevelManagerScript**/
	private LevelManager levelManager;
	public AudioClip CrashSound;

	// Use this for initialization
	void Start () {
		levelManager = GameObject.FindGameObjectWithTag("LevelManager").GetComponent(typeof(LevelManager)) as LevelManager;
	}

	//If the Truck crashed to something.
	void OnCollisionEnter(Collision collision){
		// Contacts with Ground or Acoplado are ignored, and nothing happens once gameEnded is set.
		if(collision.collider.name!="Ground" && collision.collider.name!="Acoplado" && !LevelManager.gameEnded)
		{
			audio.PlayOneShot(CrashSound);
			levelManager.GameOver("Oh no, you have crashed!");
		}
	}
}
