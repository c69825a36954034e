/*
 * Toggles the palancaReversa flag and swaps the GUITexture image between texturaForward and
 * texturaReverse when the control is pressed. On Android and iPhone a touch counts when it ends
 * over the texture. On other platforms a left click over it counts.
 */
using UnityEngine;

[System.Serializable]
public class PalancaCambios : MonoBehaviour {
	
	public Texture2D texturaForward;
	public Texture2D texturaReverse;
	public GUITexture gTexture;
	public bool palancaReversa;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			for (var finger = 0; finger < Input.touches.Length; finger++) {
				Touch touch = Input.touches[finger];
				if(gTexture.HitTest(touch.position)) {
					// Acting only on the Ended phase flips the flag once per tap, not on every
					// frame a finger rests on the texture.
					if (touch.phase == TouchPhase.Ended) {
						if(palancaReversa){
							palancaReversa = false;
							gTexture.texture = texturaForward;
						}else{
							palancaReversa = true;
							gTexture.texture = texturaReverse;
						}
				    }
				}
			}
		}else{
			// GetMouseButtonDown is true only on the frame of the press, so holding the button
			// does not keep flipping the lever.
			if (Input.GetMouseButtonDown(0) && gTexture.HitTest (Input.mousePosition)) {
				if(palancaReversa){
					palancaReversa = false;
					gTexture.texture = texturaForward;
				}else{
					palancaReversa = true;
					gTexture.texture = texturaReverse;
				}
			}				

		}

	}
}
