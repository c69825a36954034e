// A plain stand-in for the Unity engine, which can't run here: the scene's objects and components and
// the host's frame loop. Only what the game's scripts, the start (example/) and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host: the scene's objects and the frame loop that sends the Unity messages.</summary>
	public static class Host
	{
		public static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static double clock;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public double resumeAt; }

		/// <summary>Empties the scene.</summary>
		public static void Clear ()
		{
			objects.Clear();
			routines.Clear();
			GUI.drawn.Clear();
		}

		/// <summary>Empties the scene and sets the input, the saved values and the player back.</summary>
		public static void Reset ()
		{
			Clear();
			Input.Reset();
			PlayerPrefs.DeleteAll();
			Application.platform = default(RuntimePlatform);
			Application.loadedLevelName = null;
			Application.quit = false;
			Application.openedURL = null;
			Screen.width = 480;
			Screen.height = 320;
		}

		/// <summary>One frame: Start where due, Update, coroutines whose wait has passed, then OnGUI.</summary>
		public static void Frame ()
		{
			clock += Time.deltaTime;
			MonoBehaviour[] live = Behaviours();
			StartNew();
			foreach(MonoBehaviour b in live)
				Send(b, "Update");
			foreach(Routine r in routines.ToArray())
				if(clock >= r.resumeAt && r.owner){
					routines.Remove(r);
					Resume(r.owner, r.body);
				}
			GUI.drawn.Clear();
			foreach(MonoBehaviour b in Behaviours())
				Send(b, "OnGUI");
			Input.EndFrame();
		}

		/// <summary>Sends Start to the components that have had none, as Unity does before their first
		/// Update or physics message.</summary>
		public static void StartNew ()
		{
			foreach(MonoBehaviour b in Behaviours())
				if(!b.started){
					b.started = true;
					Send(b, "Start");
				}
		}

		static MonoBehaviour[] Behaviours ()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach(GameObject o in objects)
				foreach(Component c in o.GetComponents(typeof(MonoBehaviour)))
					found.Add((MonoBehaviour)c);
			return found.ToArray();
		}

		/// <summary>Calls a message method, public or private, on a live component that has it.</summary>
		internal static void Send (Component target, string message, object value = null)
		{
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null && target)
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { value });
		}

		/// <summary>Runs a coroutine to its next yield and keeps it until its WaitForSeconds has passed.</summary>
		internal static void Resume (MonoBehaviour owner, IEnumerator body)
		{
			if(body.MoveNext()){
				WaitForSeconds wait = body.Current as WaitForSeconds;
				routines.Add(new Routine { owner = owner, body = body, resumeAt = clock + (wait == null ? 0 : wait.seconds) });
			}
		}
	}

	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		/// <summary>A copy of a GameObject, with copies of its components, at the given place.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach(Component c in source.components){
				Component part = (Component)c.MemberwiseClone();
				part.gameObject = copy;
				copy.components.Add(part);
			}
			return copy;
		}

		/// <summary>A destroyed object gets no more messages; a GameObject leaves the scene with its components.</summary>
		public static void DestroyObject (Object obj)
		{
			obj.destroyed = true;
			GameObject o = obj as GameObject;
			if(o != null){
				Host.objects.Remove(o);
				foreach(Component c in o.components)
					c.destroyed = true;
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Host.objects.Add(this);
		}

		/// <summary>Adds a component and sends it Awake.</summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Host.Send(c, "Awake");
			return c;
		}

		public Component GetComponent (Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public Component GetComponent (string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public Component[] GetComponents (Type type)
		{
			return components.FindAll(c => type.IsInstanceOfType(c)).ToArray();
		}

		/// <summary>Its own components first, then its children's, through Transform.parent.</summary>
		public Component[] GetComponentsInChildren (Type type)
		{
			List<Component> found = new List<Component>(GetComponents(type));
			foreach(GameObject child in Host.objects)
				if(child.transform.parent == transform)
					found.AddRange(child.GetComponentsInChildren(type));
			return found.ToArray();
		}

		/// <summary>Calls the method of that name on each of its components that has one.</summary>
		public void SendMessage (string methodName, object value)
		{
			foreach(Component c in components.ToArray())
				Host.Send(c, methodName, value);
		}

		public static GameObject Find (string name)
		{
			return Host.objects.Find(o => o.name == name);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Host.objects.Find(o => o.tag == tag);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindWithTag(tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.GetComponent(typeof(GUITexture)) as GUITexture; } }
		public AudioSource audio { get { return gameObject.GetComponent(typeof(AudioSource)) as AudioSource; } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine)
		{
			Host.Resume(this, routine);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>Position and rotation; no scale.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }

		public Vector3 TransformPoint (Vector3 point)
		{
			return position + rotation * point;
		}
	}
}
