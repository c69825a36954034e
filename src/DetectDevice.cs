using UnityEngine;

/// <summary>
/// Tells a retina screen: at least 960 pixels wide, twice the 480 that the wheel's fixed sizes are
/// for. Set in Awake, so it is known before any Start.
/// </summary>
[System.Serializable]
public class DetectDevice : MonoBehaviour
{
	public static bool isRetina;

	void Awake ()
	{
		isRetina = Screen.width >= 960;
	}
}
