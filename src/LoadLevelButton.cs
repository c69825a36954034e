/*
 * Drives a level-select button each frame. It asks the tagged GameManager whether the level is
 * unlocked and loads the matching button and star textures from Resources. A touch that begins
 * over the button (mobile) or a left click (other platforms) sets GameManager.screenToActivate and
 * loads the "loading" scene. Presses on a locked button add to timesPressed, and at ten the
 * level's entry in GameManager.levels becomes "unlocked".
 */
using UnityEngine;

[System.Serializable]
public class LoadLevelButton : MonoBehaviour
{

	public int levelToLoad;
	public bool nivelDesbloqueado;
	public bool autoUnlock;
	public bool quitGame = false;
	
	private GameManager gameManagerScript;
	private GUITexture levelStars;
	
	public int timesPressed;
	

	public virtual void Update ()
	{
		gameManagerScript = GameObject.FindWithTag("GameManager").GetComponent("GameManager") as GameManager;
		
		// levelToLoad counts from 1 while levels is indexed from 0, so level 3 writes levels[2].
		if(timesPressed == 10)
			GameManager.levels[levelToLoad - 1] = "unlocked";
		
		if(gameManagerScript.EstadoNivel(levelToLoad) == "unlocked" || autoUnlock)
			nivelDesbloqueado = true;
		else
			nivelDesbloqueado = false;
		
		// Takes the second GUITexture returned for this object and its children as the star
		// display.
		levelStars = gameObject.GetComponentsInChildren(typeof(GUITexture))[1] as GUITexture;
		
		if(nivelDesbloqueado)
		{
			guiTexture.texture = Resources.Load("BotonLevel" + levelToLoad) as Texture;
			levelStars.guiTexture.texture = Resources.Load("Stars_" + gameManagerScript.EstrellasNivel(levelToLoad)) as Texture;
		}
		else
		{
			guiTexture.texture = Resources.Load("BotonLevelCandado") as Texture;
			levelStars.guiTexture.texture = Resources.Load("Stars_0") as Texture;
		}
		
	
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
							CargarNivel(levelToLoad.ToString());					
						else
							timesPressed++;
					}
				}
			}
		}else{
			if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
			{
				if(quitGame)
					Application.Quit();					
				else if(nivelDesbloqueado)
					CargarNivel(levelToLoad.ToString());	
				else
					timesPressed++;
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
