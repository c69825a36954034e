/*
 * When a collider tagged Truck enters this trigger, sets the static LevelManager.timeToRemove to 5
 * and turns the timer red. Leaving the trigger restores 1 and white.
 */
using UnityEngine;

[System.Serializable]
public class PunishTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	void OnTriggerEnter (Collider other) {

		if(other.tag == "Truck"){
			LevelManager.timeToRemove = 5;
			LevelManager.timerColor = Color.red;
		}
		
	}
	
	void OnTriggerExit (Collider other) {

		if(other.tag == "Truck"){
			LevelManager.timeToRemove = 1;
			LevelManager.timerColor = Color.white;
		}
	}
}
