/*
 * Acts as a store button. When the "Unlock" preference equals 1, the object destroys itself at
 * Start. Otherwise a touch beginning over it while nivelDesbloqueado is set, or a left click off
 * mobile, leads to the store. On iPhone this opens an external page, and elsewhere it loads the
 * "Store" scene.
 */
using UnityEngine;

[System.Serializable]
public class LoadLevelShop : MonoBehaviour
{

	public string levelToLoad;
	public bool nivelDesbloqueado;
	
	private GameManager gameManagerScript;
	private GUITexture levelStars;
	

public virtual void Start ()
{
	// PlayerPrefs.GetInt returns 0 for a missing key, so the button stays until Unlock is stored
	// as 1.
	if(PlayerPrefs.GetInt("Unlock") == 1)
		DestroyObject(gameObject);
}

	
	public virtual void Update ()
	{		
		if (Application.platform == RuntimePlatform.IPhonePlayer
		      || Application.platform == RuntimePlatform.Android)
		{
			for (var i=0; i<Input.touches.Length; i++) 
			{
				if (guiTexture.HitTest(Input.touches[i].position)) 
				{
					if (Input.touches[i].phase == TouchPhase.Began) 
					{
						if(nivelDesbloqueado)
						{
							if(Application.platform == RuntimePlatform.IPhonePlayer)
								Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
							else
								Application.LoadLevel("Store");
						}
					}
				}
			}
		}else{
			if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
			{
				if(Application.platform == RuntimePlatform.IPhonePlayer)
					Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
				else
					Application.LoadLevel("Store");
			}
		}
	}
	
	
	public virtual void CargarNivel(string levelToLoad)
	{
		GameManager.screenToActivate = levelToLoad;
		Application.LoadLevel("loading");
	}
	
	public virtual void Main(){}
}
