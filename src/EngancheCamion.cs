using UnityEngine;

/// <summary>
/// The trailer's hitch: the trailer is hitched once the truck enters its trigger.
/// </summary>
[System.Serializable]
public class EngancheCamion : MonoBehaviour
{
	public bool enganchado;

	void OnTriggerEnter (Collider other)
	{
		if(other.tag == "Truck")
			enganchado = true;
	}
}
