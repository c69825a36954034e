using UnityEngine;

[System.Serializable]
public class RotableGuiRetina : MonoBehaviour {
	// Script of the wheel to sync the angle
	public SteeringWheelRetina steeringWheelScript;
	
	// The texture to draw in the screen
	public Texture2D texture;
	
	// The color of the texture
	public Color color = Color.white;
	
	//Current looked angle
	public float angle;
	
	//Size of the texture
	public Vector2 size = new Vector2(256, 256);
	
	// Alignment point on screen
	public AlignmentScreenpoint ScreenpointToAlign = AlignmentScreenpoint.TopLeft;
	public Vector2 relativePosition = new Vector2(0, 0);
	private Vector2 pos = new Vector2(0, 0);
	private Rect rect;
	private Vector2 pivot;
	public string trabado = string.Empty;
		
	void  Start ()
	{
		UpdateSettings();
	}
	
	void UpdateSettings ()
	{
		// Select screen point
		Vector2 screenPoint = new Vector2(0,0);
		switch(ScreenpointToAlign)
		{
			case AlignmentScreenpoint.TopLeft:
			screenPoint = new Vector2(0,0);
			break;
			case AlignmentScreenpoint.TopMiddle:
			screenPoint = new Vector2(Screen.width/2,0);
			break;
			case AlignmentScreenpoint.TopRight:
			screenPoint = new Vector2(Screen.width,0);
			break;
			case AlignmentScreenpoint.LeftMiddle:
			screenPoint = new Vector2(0,Screen.height/2);
			break;
			case AlignmentScreenpoint.RightMiddle:
			screenPoint = new Vector2(Screen.width,Screen.height/2);
			break;
			case AlignmentScreenpoint.BottomLeft:
			screenPoint = new Vector2(0,Screen.height);
			break;
			case AlignmentScreenpoint.BottomMiddle:
			screenPoint = new Vector2(Screen.width/2,Screen.height);
			break;
			case AlignmentScreenpoint.BottomRight:
			screenPoint = new Vector2(Screen.width,Screen.height);
			break;
		default:
			break;
		}
		
		// Add the relative position and create the rect
		pos = screenPoint+relativePosition;
		// The rect is centred on pos. With size 256 at pos (160,160) it spans 32 to 288 on both
		// axes.
		rect = new Rect(pos.x - size.x * 0.5f,pos.y - size.y * 0.5f, size.x, size.y);
		
		// Pivot at the center of the rect
		pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
	}
	
	void OnGUI ()
	{
		float last_angle = angle;
		angle = -steeringWheelScript.angle;
		trabado=null;
		// Vector2.Angle gives 0..180, so the signed angle lies in -180..180. A step over 180 means
		// the input crossed the wrap. The previous angle is kept, and the side is recorded for
		// SteeringWheelRetina to pull back.
		if(last_angle-angle > 180){
			trabado = "derecha";
			angle = last_angle;
		}
		if(angle-last_angle > 180){
			trabado = "izquierda";
			angle = last_angle;
		}

		// In the editor the layout is worked out again every frame, so size and offset changes
		// show at once.
		if(Application.isEditor)UpdateSettings();
		// The matrix is restored so the rotation does not carry into later GUI calls.
		Matrix4x4 matrixBackup = GUI.matrix;
		GUIUtility.RotateAroundPivot(-angle, pivot);
		GUI.color = color;
		GUI.DrawTexture(rect, texture);
		GUI.matrix = matrixBackup;
	}
}
