using UnityEngine;

[System.Serializable]
public class Globals : MonoBehaviour
{

	public static bool autoAccel;

	public static bool isMobile;
	
	// Use this for initialization
	public virtual void Start ()
	{
		
		#if UNITY_IPHONE || UNITY_ANDROID
		isMobile = true;
		#endif
	}

	public virtual void Update ()
	{
	}
	
	public virtual void Main(){}
}
