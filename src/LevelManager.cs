using UnityEngine;

/// <summary>
/// The level's countdown: it loses timeToRemove a second, is drawn in timerColor and ends the game
/// at zero. GameOver ends the game and shows why.
/// </summary>
[System.Serializable]
public class LevelManager : MonoBehaviour
{
	public static float timeToRemove = 1;
	public static Color timerColor = Color.white;
	public static bool gameEnded;

	// Seconds left, set in the scene.
	public float timer = 60;
	public string gameOverText;

	void Start ()
	{
		// Statics outlive a scene, so each level starts them afresh.
		timeToRemove = 1;
		timerColor = Color.white;
		gameEnded = false;
	}

	void Update ()
	{
		if(gameEnded)
			return;
		timer -= timeToRemove * Time.deltaTime;
		if(timer <= 0){
			timer = 0;
			GameOver("Time is up!");
		}
	}

	public void GameOver (string text)
	{
		gameEnded = true;
		gameOverText = text;
	}

	void OnGUI ()
	{
		GUI.color = timerColor;
		GUI.Label(new Rect(Screen.width / 2 - 40, 10, 80, 30), timer.ToString("0"));
		if(gameEnded){
			GUI.color = Color.white;
			GUI.Label(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 20, 300, 40), gameOverText);
		}
	}
}
