using UnityEngine;

/// <summary>
/// Keeps each level's state, "unlocked" or "locked", read from the saved progress, and the scene
/// that the loading scene opens next.
/// </summary>
[System.Serializable]
public class GameManager : MonoBehaviour
{
	public static string[] levels;
	public static string screenToActivate;

	public int numberOfLevels = 3;

	public virtual void Start ()
	{
		// A saved "Level<n>" of 1 opens level n. Level 1 is open when nothing is saved.
		levels = new string[numberOfLevels];
		for(int i = 0; i < numberOfLevels; i++)
			levels[i] = PlayerPrefs.GetInt("Level" + (i + 1), i == 0 ? 1 : 0) == 1 ? "unlocked" : "locked";
	}

	public virtual string EstadoNivel (int level)
	{
		return levels[level - 1];
	}

	public virtual int EstrellasNivel (int level)
	{
		return PlayerPrefs.GetInt("Stars" + level);
	}
}
