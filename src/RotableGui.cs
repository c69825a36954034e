using UnityEngine;

[System.Serializable]
public class RotableGui : MonoBehaviour {
	// Script of the wheel to sync the angle
	public SteeringWheel steeringWheelScript;
	
	// The texture to draw in the screen
	public Texture2D texture;
	
	// The color of the texture
	public Color color = Color.white;
	
	//Current looked angle
	public float angle;
	
	//Size of the texture
	public Vector2 size = new Vector2(128, 128);
	
	// Alignment point on screen
	public AlignmentScreenpoint ScreenpointToAlign = AlignmentScreenpoint.TopLeft;
	public Vector2 relativePosition = new Vector2(0, 0);
	private Vector2 pos = new Vector2(0, 0);
	private Rect rect;
	private Vector2 pivot;
	public string trabado = string.Empty;
		
	void  Start ()
	{
		// On retina screens the size and the offset are both doubled, so the wheel keeps its
		// apparent size.
		if(DetectDevice.isRetina){
			size *= 2;
			relativePosition *= 2;
		}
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
		// The rect is centred on pos. With size 128 at pos (100,100) it spans 36 to 164 on both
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
		// SteeringWheel to pull back.
		if(last_angle-angle > 180){
			trabado = "derecha";
			angle = last_angle;
		}
		if(angle-last_angle > 180){
			trabado = "izquierda";
			angle = last_angle;
		}

		// In the editor the layout is worked out again every frame, so screen size and inspector
		// changes show at once.
		if(Application.isEditor)UpdateSettings();
		// GUI.matrix is restored after drawing so the rotation does not carry into later GUI
		// calls.
		Matrix4x4 matrixBackup = GUI.matrix;
		GUIUtility.RotateAroundPivot(-angle, pivot);
		GUI.color = color;
		GUI.DrawTexture(rect, texture);
		GUI.matrix = matrixBackup;
	}
}
