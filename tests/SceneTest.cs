using UnityEngine;
using Xunit;

// The stand-in keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and clean input, and plays the start's scenes.</summary>
public abstract class SceneTest
{
	protected SceneTest ()
	{
		Host.Reset();
		Scenes.retinaHud = false;
		Globals.autoAccel = false;
	}

	protected static T Get<T> (string name) where T : Component
	{
		return (T)GameObject.Find(name).GetComponent(typeof(T));
	}

	protected static string Art (string name)
	{
		return Get<GUITexture>(name).texture.name;
	}

	protected static void Frames (int count)
	{
		for(; count > 0; count--)
			Scenes.Step();
	}

	/// <summary>A frame with the button held at the point, then one with it released.</summary>
	protected static void Click (float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.mouseButtons.Add(0);
		Frames(1);
		Input.mouseButtons.Remove(0);
		Frames(1);
	}

	protected static void Touch (float x, float y, TouchPhase phase)
	{
		Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
		Frames(1);
	}
}
