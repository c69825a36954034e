using UnityEngine;

[System.Serializable]
public class SteeringWheel : MonoBehaviour {
	public RotableGui rotableGUIScript;
	// Angle of the wheel
	public float angle;
	
	// Pivot point
	private Vector2 pivotPoint = new Vector2(80, 80);
	
	// The finger
	public Touch finger;
	
	public int sizeMultiplier1 = 160;
	public int sizeMultiplier2 = 80;
	
	void  Start ()
	{
		if(DetectDevice.isRetina){
			pivotPoint = new Vector2(160, 160);
			sizeMultiplier1 *= 2;
			sizeMultiplier2 *= 2;
		}
	}
	
	// Update is called once per frame
	void Update () {
		//Auto volver poscion original.
		
		if(string.IsNullOrEmpty(rotableGUIScript.trabado)){
			// Eases toward centre at rate 2 per second. At 60 fps about 3% of the angle is removed
			// each frame.
			angle = Mathf.Lerp(angle,0,2 * Time.deltaTime);
		}
		else if(rotableGUIScript.trabado == "derecha"){
			// When locked at the wrap, the angle is set just inside ±180 instead of easing from
			// its current value. At 60 fps that is about ±174.
			angle = Mathf.Lerp(-180,0,2 * Time.deltaTime);
		}
		else if(rotableGUIScript.trabado == "izquierda"){
			angle = Mathf.Lerp(180,0,2 * Time.deltaTime);
		}
		
		if(Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
		{
			// While a button is held, the hit area runs from 0 to sizeMultiplier1 on both axes.
			// Points left of sizeMultiplier2 give a negative angle.
			if((Input.GetMouseButton(0)||Input.GetMouseButton(1)||Input.GetMouseButton(2))&&Input.mousePosition.x>0&&Input.mousePosition.x<sizeMultiplier1&&Input.mousePosition.y>0&&Input.mousePosition.y<sizeMultiplier1){
					if(Input.mousePosition.x<sizeMultiplier2){
						angle = -Vector2.Angle(new Vector2(0,1), Input.mousePosition - (Vector3)pivotPoint);
					}else{
						angle = Vector2.Angle(new Vector2(0,1), Input.mousePosition - (Vector3)pivotPoint);
					}
			}			
		}else{
			//Detectar multitouch
			for (var finger = 0; finger < Input.touches.Length; finger++) {
				Touch touch = Input.touches[finger];
				if(touch.position.x>0&&touch.position.x<sizeMultiplier1&&touch.position.y>0&&touch.position.y<sizeMultiplier1){
					if(touch.position.x<sizeMultiplier2){
						angle = -Vector2.Angle(new Vector2(0,1), touch.position - pivotPoint);
					}else{
						angle = Vector2.Angle(new Vector2(0,1), touch.position - pivotPoint);
					}
				}
			}
		}
	}
}
