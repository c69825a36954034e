using UnityEngine;

[System.Serializable]
public class Globals : MonoBehaviour
{

	[System.NonSerialized]
	public static bool autoAccel;

	[System.NonSerialized]
	public static bool isMobile;
	
	static Globals ()
	{
	
	}
	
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
