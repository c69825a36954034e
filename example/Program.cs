/*
 * Runs the game from standard input. Main applies the options for platform, screen size, retina
 * wheel and first scene, builds that scene, then hands each input line's words to Command. Command
 * sets input state, advances frames through Scenes.Step, sends trigger and collision messages to
 * named objects, sets every wheel's physics result, or prints the scene through Show, Fields and
 * Format. A line that throws is printed as skipped and the loop goes on; it stops at the end of
 * input or once the game has quit.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: plays the game's scenes on the Unity stand-in at 60 frames a second, from the player's
/// input read on standard input, one event a line.
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		// Invariant culture makes float.Parse and the printed numbers use a dot, whatever the
		// machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		string scene = "splash";
		// Each option with a value takes the next argument through ++i; a missing value throws out
		// of Main, since this loop is outside the try.
		for(int i = 0; i < args.Length; i++){
			if(args[i] == "--platform")
				Application.platform = Enum.Parse<RuntimePlatform>(args[++i]);
			else if(args[i] == "--screen"){
				// For example "960x640" gives a width of 960 and a height of 640.
				string[] size = args[++i].Split('x');
				Screen.width = int.Parse(size[0]);
				Screen.height = int.Parse(size[1]);
			}
			else if(args[i] == "--retina-hud")
				Scenes.retinaHud = true;
			else if(args[i] == "--scene")
				scene = args[++i];
		}
		Scenes.Build(scene);
		string line;
		while(!Application.quit && (line = Console.ReadLine()) != null){
			try {
				// Empty entries are dropped, so a blank line gives no words and Command returns at
				// once.
				Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			} catch(Exception e) {
				// Messages are sent by reflection, which wraps a script's exception, so the inner
				// message is the one printed.
				Console.WriteLine("skipped '" + line + "': " + (e.InnerException ?? e).Message);
			}
		}
	}

	static void Command (string[] w)
	{
		if(w.Length == 0)
			return;
		switch(w[0]){
		case "mouse": Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0); break;
		case "down": Input.mouseButtons.Add(int.Parse(w[1])); break;
		case "up": Input.mouseButtons.Remove(int.Parse(w[1])); break;
		case "key": Input.keys.Add(Enum.Parse<KeyCode>(w[1])); break;
		case "unkey": Input.keys.Remove(Enum.Parse<KeyCode>(w[1])); break;
		case "touch":
			Touch touch = new Touch { position = new Vector2(float.Parse(w[1]), float.Parse(w[2])), phase = Enum.Parse<TouchPhase>(w[3]) };
			// Touches pile up until the next frame ends, so all touch lines given before a frames
			// line arrive in the same frame.
			Input.touches = Input.touches.Append(touch).ToArray();
			break;
		case "frames":
			for(int n = int.Parse(w[1]); n > 0 && !Application.quit; n--)
				Scenes.Step();
			break;
		// The named object's components get the truck's collider, whose tag is Truck.
		case "enter": Find(w[1]).SendMessage("OnTriggerEnter", Truck()); break;
		case "exit": Find(w[1]).SendMessage("OnTriggerExit", Truck()); break;
		case "hit":
			Collider other = (Collider)Find(w[1]).GetComponent(typeof(Collider));
			Truck().gameObject.SendMessage("OnCollisionEnter", new Collision { collider = other });
			break;
		case "wheels":
			foreach(GameObject o in Host.objects.ToArray())
				foreach(WheelCollider wheel in o.GetComponents(typeof(WheelCollider))){
					wheel.rpm = float.Parse(w[1]);
					wheel.steerAngle = float.Parse(w[2]);
					// Height is set before the position is read, so the ground hit lies straight
					// below the wheel at y = 0; "wheels 300 10 0.2 0.4" gives rpm 300, steer 10,
					// slip 0.2 and height 0.4.
					wheel.transform.position.y = float.Parse(w[4]);
					Vector3 at = wheel.transform.position;
					wheel.groundHit = new WheelHit { point = new Vector3(at.x, 0, at.z), sidewaysSlip = float.Parse(w[3]) };
				}
			break;
		case "show": Show(); break;
		default: throw new FormatException("unknown command");
		}
	}

	static GameObject Find (string name)
	{
		GameObject found = GameObject.Find(name);
		if(found == null)
			throw new ArgumentException("no object " + name + " in the scene");
		return found;
	}

	static Collider Truck ()
	{
		// Physics messages come only after Start.
		Host.StartNew();
		// Only level scenes have an object named Camion; elsewhere Find throws and the line is
		// skipped.
		return (Collider)Find("Camion").GetComponent(typeof(Collider));
	}

	/// <summary>Each object with its components' public fields, the game's statics, and what OnGUI drew.</summary>
	static void Show ()
	{
		foreach(GameObject o in Host.objects){
			Console.WriteLine(o.name + " [" + o.tag + "] at " + Format(o.transform.position));
			foreach(Component c in o.GetComponents(typeof(Component)))
				Console.WriteLine("  " + c.GetType().Name + Fields(c, BindingFlags.Instance));
		}
		// Enums are left out because their members are public static fields too.
		foreach(Type type in typeof(GameManager).Assembly.GetTypes())
			if(!type.IsEnum && type.GetFields(BindingFlags.Public | BindingFlags.Static).Length > 0)
				Console.WriteLine(type.Name + Fields(null, BindingFlags.Static, type));
		foreach(Drawing drawn in GUI.drawn)
			Console.WriteLine("drew " + Format(drawn));
	}

	static string Fields (object target, BindingFlags kind, Type type = null)
	{
		// DeclaredOnly keeps inherited fields such as gameObject out; with no type given the
		// target must not be null.
		FieldInfo[] fields = (type ?? target.GetType()).GetFields(BindingFlags.Public | BindingFlags.DeclaredOnly | kind);
		return string.Concat(fields.Select(f => " " + f.Name + "=" + Format(f.GetValue(target))));
	}

	static string Format (object value)
	{
		if(value == null)
			return "none";
		// A destroyed object converts to false and prints none.
		if(value is UnityEngine.Object)
			return (UnityEngine.Object)value ? ((UnityEngine.Object)value).name : "none";
		// Before the primitive case so it rounds: 1.333 prints 1.33, 2.0 prints 2.
		if(value is float)
			return ((float)value).ToString("0.##");
		if(value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
			return value.ToString();
		// Strings are caught above, so they are not split into characters here.
		if(value is IEnumerable)
			return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Format)) + "]";
		// Structs fall through to here: a Vector3 at (1, 0.5, -4) prints (1, 0.5, -4).
		return "(" + string.Join(", ", value.GetType().GetFields().Where(f => !f.IsStatic).Select(f => Format(f.GetValue(value)))) + ")";
	}
}
