// A plain stand-in for the Unity engine, which can't run here: the player, the input, the saved values,
// GUI drawing and the components that the scripts use. No renderer and no physics engine: the host
// (example/ or a test) sets what the physics would find. Only what the scripts, the start and the tests call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform;
		public static bool isEditor;
		public static string loadedLevelName;
		public static bool quit;
		public static string openedURL;

		/// <summary>Records the level asked; the host loads it after the frame.</summary>
		public static void LoadLevel (string name) { loadedLevelName = name; }
		public static void Quit () { quit = true; }
		public static void OpenURL (string url) { openedURL = url; }
	}

	public static class Screen
	{
		public static int width = 480, height = 320;
	}

	public static class Time
	{
		public static float deltaTime = 1f / 60;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum KeyCode { W, S, UpArrow, DownArrow }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Input state that the host sets. Screen coordinates have their origin at the bottom left.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static HashSet<int> mouseButtons = new HashSet<int>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		/// <summary>The touches of the next frame only.</summary>
		public static Touch[] touches = new Touch[0];
		static HashSet<int> heldBefore = new HashSet<int>();

		public static bool GetMouseButton (int button) { return mouseButtons.Contains(button); }
		public static bool GetMouseButtonDown (int button) { return mouseButtons.Contains(button) && !heldBefore.Contains(button); }
		public static bool GetKey (KeyCode key) { return keys.Contains(key); }

		internal static void EndFrame ()
		{
			heldBefore = new HashSet<int>(mouseButtons);
			touches = new Touch[0];
		}

		internal static void Reset ()
		{
			mouseButtons.Clear();
			keys.Clear();
			mousePosition = new Vector3();
			EndFrame();
		}
	}

	/// <summary>Saved values, kept in memory.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void DeleteAll () { ints.Clear(); }
	}

	/// <summary>No art ships: a load gives a blank texture named by the path asked.</summary>
	public static class Resources
	{
		public static Object Load (string path) { return new Texture2D { name = path }; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	/// <summary>The only thing a ray meets is a flat ground at y = 0.</summary>
	public static class Physics
	{
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			if(origin.y < 0 || direction.y >= 0)
				return false;
			float along = origin.y / -direction.y;
			float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
			hit.point = origin + direction * along;
			return along * length <= distance;
		}
	}

	/// <summary>What one OnGUI call drew: a texture or a text, where, turned how far, in which colour.</summary>
	public class Drawing
	{
		public Texture texture;
		public string text;
		public Rect rect;
		public float rotation;
		public Color color;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		/// <summary>What the last frame's OnGUI drew.</summary>
		public static List<Drawing> drawn = new List<Drawing>();

		public static void DrawTexture (Rect position, Texture image) { Draw(position, image, null); }
		public static void Label (Rect position, string text) { Draw(position, null, text); }

		static void Draw (Rect position, Texture image, string text)
		{
			float rotation = (float)(Math.Atan2(matrix.m10, matrix.m00) * 180 / Math.PI);
			drawn.Add(new Drawing { texture = image, text = text, rect = position, rotation = rotation, color = color });
		}
	}

	public static class GUIUtility
	{
		/// <summary>Turns GUI.matrix by angle degrees (clockwise on screen) about pivot.</summary>
		public static void RotateAroundPivot (float angle, Vector2 pivot)
		{
			double turn = angle * Math.PI / 180;
			float c = (float)Math.Cos(turn), s = (float)Math.Sin(turn);
			Matrix4x4 about = new Matrix4x4 { m00 = c, m01 = -s, m10 = s, m11 = c,
				m03 = pivot.x - c * pivot.x + s * pivot.y, m13 = pivot.y - s * pivot.x - c * pivot.y };
			GUI.matrix = about * GUI.matrix;
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot (AudioClip clip) { played.Add(clip); }
	}

	/// <summary>A screen-space picture; pixelInset is its rect in screen pixels.</summary>
	public class GUITexture : Component
	{
		public Texture texture;
		public Color color = Color.white;
		public Rect pixelInset;

		public bool HitTest (Vector3 screenPosition)
		{
			return screenPosition.x >= pixelInset.x && screenPosition.x < pixelInset.x + pixelInset.width
				&& screenPosition.y >= pixelInset.y && screenPosition.y < pixelInset.y + pixelInset.height;
		}
	}

	public class Collider : Component { }

	public class Collision
	{
		public Collider collider;
	}

	public struct WheelHit
	{
		public Vector3 point;
		public float sidewaysSlip;
	}

	/// <summary>Reports the rpm, steer angle and ground hit that the host sets as the physics result.</summary>
	public class WheelCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public float steerAngle;
		public float rpm;
		public float brakeTorque;
		public WheelHit groundHit;

		public void GetGroundHit (out WheelHit hit) { hit = groundHit; }
	}

	public enum ConfigurableJointMotion { Locked, Free }

	public class ConfigurableJoint : Component
	{
		public ConfigurableJointMotion zMotion = ConfigurableJointMotion.Free;
	}
}
