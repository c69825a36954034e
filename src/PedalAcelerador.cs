/*
 * Publishes an accelerator state in the forward field, where 1 means pressed and 0 means released,
 * and dims or brightens its GUITexture to match. Every frame it starts at 0 with alpha 0.2. On
 * Android and iPhone, a touch over the texture sets 1 and alpha 0.35. On other platforms, a held
 * left button or W or Up does the same.
 */
using UnityEngine;

[System.Serializable]
public class PedalAcelerador : MonoBehaviour {
	public int forward;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Clearing forward each frame means it reads 1 only on frames where some input is held.
		forward = 0;
		Color color = guiTexture.color;
		color.a = 0.2f;
		guiTexture.color = color;
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			for (var finger = 0; finger < Input.touches.Length; finger++) {
				Touch touch = Input.touches[finger];
				if(guiTexture.HitTest(touch.position)) {
					color = guiTexture.color;
					color.a = 0.35f;
					guiTexture.color = color;
					forward = 1;
				}
			}
		}else{
			if (Input.GetMouseButton(0) && guiTexture.HitTest (Input.mousePosition)) {
				color = guiTexture.color;
				color.a = 0.35f;
				guiTexture.color = color;
				forward = 1;
			}			
			// This check has no hit test, so on desktop a held left button anywhere on screen
			// accelerates.
			if(Input.GetMouseButton(0)){
				color = guiTexture.color;
				color.a = 0.35f;
				guiTexture.color = color;
				forward = 1;
			}
			if(Input.GetKey(KeyCode.W)||Input.GetKey(KeyCode.UpArrow)){
				color = guiTexture.color;
				color.a = 0.35f;
				guiTexture.color = color;
				forward = 1;
			}
		}
		
		// Runs after the input checks, so with autoAccel set forward is 1 even with no input,
		// while the alpha stays at 0.2.
		if(Globals.autoAccel)
			forward = 1;
	}
}
