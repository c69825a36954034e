/*
 * Builds each scene's objects and components in code and runs its frames. Build clears the host
 * and creates what the named scene holds; Step runs one frame and prints its sounds, opened
 * address and quit. A scene change is asked for by setting Application.loadedLevelName; Step
 * compares it with current after the frame and builds the new scene, so the new scene's first
 * frame is the next Step. The speaker field holds the truck's AudioSource in level scenes only, so
 * Step can print and clear what it played.
 */
using System;
using UnityEngine;

/// <summary>
/// The host's part: builds each scene as a Unity scene holds it (objects, the scripts of src/, their
/// inspector values and references), runs its frames and loads the scene that the code asks for.
/// </summary>
public static class Scenes
{
	public static bool retinaHud;
	public static string current;
	static AudioSource speaker;

	public static void Build (string name)
	{
		// Clear empties objects, coroutines and drawings only: saved values and held input carry
		// into the new scene.
		Host.Clear();
		// Setting both together means Step sees no change until the code loads another scene.
		Application.loadedLevelName = current = name;
		// The old truck is gone; only Level sets a new speaker.
		speaker = null;
		Console.WriteLine("scene " + name);
		// Any other name, including an unknown one, builds an empty scene after printing its name.
		if(name == "splash")
			Loader("menu", 2);
		else if(name == "loading")
			Loader(null, 1);
		else if(name == "menu")
			Menu();
		else if(name == "1" || name == "2" || name == "3")
			Level();
		// "Store", the purchase screen, is not part of these files: it stays empty.
	}

	/// <summary>One frame, then what it did: a sound, an address opened, a quit, a scene to load.</summary>
	public static void Step ()
	{
		Host.Frame();
		// Null converts to false, so scenes without a truck skip this.
		if(speaker){
			foreach(AudioClip clip in speaker.played)
				Console.WriteLine("sound " + clip.name);
			// Cleared so each sound is printed once.
			speaker.played.Clear();
		}
		if(Application.openedURL != null)
			Console.WriteLine("open " + Application.openedURL);
		// Reset each frame so an address is printed once.
		Application.openedURL = null;
		// A quit wins over a scene load asked for in the same frame: nothing is built and Main
		// stops reading.
		if(Application.quit)
			Console.WriteLine("quit");
		else if(Application.loadedLevelName != current)
			Build(Application.loadedLevelName);
	}

	static void Loader (string sceneName, int time)
	{
		// AddComponent sends Awake before these fields are set; Start, on the next frame, sees
		// them.
		SceneLoad loader = new GameObject("SceneLoad").AddComponent<SceneLoad>();
		loader.sceneName = sceneName;
		loader.time = time;
	}

	static GameObject Picture (string name, string art, float x, float y, float width, float height)
	{
		GameObject o = new GameObject(name);
		GUITexture picture = o.AddComponent<GUITexture>();
		picture.texture = Resources.Load(art) as Texture;
		// Screen pixels from the bottom left, so y counts up from the bottom edge.
		picture.pixelInset = new Rect(x, y, width, height);
		return o;
	}

	static LoadLevelButton Button (string name, int level, float x, float y)
	{
		GameObject button = Picture(name, "BotonLevel" + level, x, y, 140, 80);
		// The stars sit 35 below the button, as its child: level 2's button at (170, 200) has
		// stars at (170, 165).
		Picture(name + "Stars", "Stars_0", x, y - 35, 140, 30).transform.parent = button.transform;
		LoadLevelButton script = button.AddComponent<LoadLevelButton>();
		script.levelToLoad = level;
		return script;
	}

	static void Menu ()
	{
		new GameObject("GameManager") { tag = "GameManager" }.AddComponent<GameManager>();
		for(int level = 1; level <= 3; level++)
			Button("Level" + level, level, 10 + (level - 1) * 160, 200);
		Picture("Shop", "BotonShop", 10, 40, 140, 80).AddComponent<LoadLevelShop>();
		// The script reads its level's state and its stars on every frame, so the quit button has both.
		Button("Quit", 1, 330, 40).quitGame = true;
	}

	static void Level ()
	{
		new GameObject("Globals").AddComponent<Globals>();
		// Awake runs inside AddComponent, so isRetina is set from the screen width as the level is
		// built.
		new GameObject("DetectDevice").AddComponent<DetectDevice>();
		// Set after Awake but before Start, which reads it.
		new GameObject("LevelManager") { tag = "LevelManager" }.AddComponent<LevelManager>().timer = 60;
		// The wheel is drawn about its pivot, aligned bottom-left over its hit area.
		GameObject wheel = new GameObject("Volante");
		if(retinaHud){
			SteeringWheelRetina steering = wheel.AddComponent<SteeringWheelRetina>();
			RotableGuiRetina drawing = wheel.AddComponent<RotableGuiRetina>();
			steering.rotableGUIScript = drawing;
			drawing.steeringWheelScript = steering;
			drawing.texture = Resources.Load("VolanteRetina") as Texture2D;
			drawing.ScreenpointToAlign = AlignmentScreenpoint.BottomLeft;
			// Twice the standard offset below, matching the retina texture.
			drawing.relativePosition = new Vector2(160, -160);
		}else{
			SteeringWheel steering = wheel.AddComponent<SteeringWheel>();
			RotableGui drawing = wheel.AddComponent<RotableGui>();
			steering.rotableGUIScript = drawing;
			drawing.steeringWheelScript = steering;
			drawing.texture = Resources.Load("Volante") as Texture2D;
			drawing.ScreenpointToAlign = AlignmentScreenpoint.BottomLeft;
			drawing.relativePosition = new Vector2(80, -80);
		}
		Picture("PedalAcelerador", "Acelerador", 410, 20, 60, 120).AddComponent<PedalAcelerador>();
		Picture("PedalFreno", "Freno", 340, 20, 60, 100).AddComponent<PedalFreno>();
		GameObject lever = Picture("Palanca", "PalancaForward", 340, 150, 60, 80);
		PalancaCambios gears = lever.AddComponent<PalancaCambios>();
		// The GUITexture that Picture added to the lever.
		gears.gTexture = gears.guiTexture;
		gears.texturaForward = Resources.Load("PalancaForward") as Texture2D;
		gears.texturaReverse = Resources.Load("PalancaReverse") as Texture2D;
		Picture("QuitGame", "BotonQuit", 410, 260, 60, 50).AddComponent<QuitGame>();

		new GameObject("Ground").AddComponent<Collider>();
		new GameObject("Wall").AddComponent<Collider>();
		new GameObject("ZonaCastigo").AddComponent<PunishTrigger>();
		// Program finds the truck by this name; the hitch checks the Truck tag.
		GameObject truck = new GameObject("Camion") { tag = "Truck" };
		truck.AddComponent<Collider>();
		speaker = truck.AddComponent<AudioSource>();
		// Played as "sound Crash" in Step's output.
		truck.AddComponent<Trailer>().CrashSound = new AudioClip { name = "Crash" };
		GameObject trailer = new GameObject("Acoplado");
		trailer.AddComponent<Collider>();
		EngancheCamion hitch = trailer.AddComponent<EngancheCamion>();

		GameObject skid = new GameObject("Derrape");
		// The tractor wheel's collider is 2 ahead on z; the trailer wheel is 4 behind.
		WheelCollider tractorCollider = Wheel("RuedaTractor", 2, skid).CorrespondingCollider;
		WheelAlignment trailerWheel = Wheel("RuedaAcoplado", -4, skid);
		// The joint goes on the trailer wheel's collider object, not on the wheel object.
		trailerWheel.cfgJoint = trailerWheel.CorrespondingCollider.gameObject.AddComponent<ConfigurableJoint>();
		trailerWheel.acoplado = true;
		trailerWheel.engancheAcoplado = hitch;
		trailerWheel.CorrespondingColliderRotation = tractorCollider;
	}

	static WheelAlignment Wheel (string name, float z, GameObject skid)
	{
		WheelCollider collider = new GameObject(name + "Collider").AddComponent<WheelCollider>();
		// The wheels command later overwrites y and sets the ground hit below this point.
		collider.transform.position = new Vector3(1, 0.5f, z);
		WheelAlignment wheel = new GameObject(name).AddComponent<WheelAlignment>();
		wheel.CorrespondingCollider = collider;
		wheel.SlipPrefab = skid;
		return wheel;
	}
}
