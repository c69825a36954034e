/*
 * Publishes a brake state in the brake field, where 1 means pressed and 0 means released, with the
 * same dim and bright feedback as the accelerator. Each frame it resets to 0 and alpha 0.2. On
 * Android and iPhone, a touch over the texture sets 1 and alpha 0.35. On other platforms, the left
 * button over the texture, the right button anywhere, or S or Down does the same.
 */
using UnityEngine;

[System.Serializable]
public class PedalFreno : MonoBehaviour {
	public int brake;
	// Update is called once per frame
	void Update () {
		brake = 0;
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
					brake = 1;
				}
			}
		}else{
			if (Input.GetMouseButton(0) && guiTexture.HitTest (Input.mousePosition)) {
				color = guiTexture.color;
				color.a = 0.35f;
				guiTexture.color = color;
				brake = 1;
			}			
			// Unlike the left button above, the right button needs no hit test and brakes wherever
			// the pointer is.
			if(Input.GetMouseButton(1)){
				color = guiTexture.color;
				color.a = 0.35f;
				guiTexture.color = color;
				brake = 1;
			}
			if(Input.GetKey(KeyCode.S)||Input.GetKey(KeyCode.DownArrow)){
				color = guiTexture.color;
				color.a = 0.35f;
				guiTexture.color = color;
				brake = 1;
			}
		}
	}
}
