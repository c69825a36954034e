/*
 * Turns a pointer or touch inside a 320 by 320 square at the bottom-left of the screen into a
 * signed wheel angle around pivot (160,160), measured from straight up. Each frame it first eases
 * the angle back or resets it according to the paired RotableGuiRetina's trabado string, which
 * that script sets in OnGUI. Any input inside the square then overrides that value.
 */
using UnityEngine;

[System.Serializable]
public class SteeringWheelRetina : MonoBehaviour {
	public RotableGuiRetina rotableGUIScript;
	// Angle of the wheel
	public float angle;
	
	// Pivot point
	private Vector2 pivotPoint = new Vector2(160, 160);
	
	// The finger
	public Touch finger;
	
	// Update is called once per frame
	void Update () {
		
		//Auto volver poscion original.
		if(string.IsNullOrEmpty(rotableGUIScript.trabado)){
			// Lerp moves a fraction 2*deltaTime of the remaining distance each frame. At 60 fps
			// that is about 0.033, so 90 becomes about 87.
			angle = Mathf.Lerp(angle,0,2 * Time.deltaTime);
		}
		else if(rotableGUIScript.trabado == "derecha"){
			// The start is the constant -180 rather than the current angle, so the result is -180
			// + 180*t, for example about -174 at 60 fps.
			angle = Mathf.Lerp(-180,0,2 * Time.deltaTime);
		}
		else if(rotableGUIScript.trabado == "izquierda"){
			angle = Mathf.Lerp(180,0,2 * Time.deltaTime);
		}
		
		if(Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
		{
			if(Input.GetMouseButton(0)||Input.GetMouseButton(1)||Input.GetMouseButton(2)){
				// Input.mousePosition has its origin at the bottom-left, so this square sits in
				// the lower-left corner of the screen.
				if(Input.mousePosition.x>0&&Input.mousePosition.x<320&&Input.mousePosition.y>0&&Input.mousePosition.y<320){
					if(Input.mousePosition.x<160){
						// Vector2.Angle is always 0 to 180, so the sign comes from the side of
						// x=160. For example, the mouse at (60,260) gives offset (-100,100), which
						// is 45 degrees, so the result is -45.
						angle = -Vector2.Angle(new Vector2(0,1), Input.mousePosition - (Vector3)pivotPoint);
					}else{
						angle = Vector2.Angle(new Vector2(0,1), Input.mousePosition - (Vector3)pivotPoint);
					}
				}
			}
		}else{
			//Detectar multitouch
			for (var finger = 0; finger < Input.touches.Length; finger++) {
				// Each touch inside the square overwrites angle, so the last matching touch in the
				// array wins.
				Touch touch = Input.touches[finger];
				if(touch.position.x>0&&touch.position.x<320&&touch.position.y>0&&touch.position.y<320){
					if(touch.position.x<160){
						angle = -Vector2.Angle(new Vector2(0,1), touch.position - pivotPoint);
					}else{
						angle = Vector2.Angle(new Vector2(0,1), touch.position - pivotPoint);
					}
				}
			}
		}
	}
}
