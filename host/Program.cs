// Does the Unity player's part for the scripts in src/: adds the prefabs, builds the scenes, feeds the input
// read from standard input and prints what the screen shows. Scenes, prefabs, art and music are blank
// placeholders: objects with the scripts' components and nothing to draw or play.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// The scene last built.
	/// </summary>
	public static string scene;

	static int Main()
	{
		Start("Initial");
		string line;
		while((line = Console.ReadLine()) != null)
		{
			if(!Do(line))
			{
				Console.Error.WriteLine("Can't read the input line \"" + line + "\"");
				return 2;
			}
		}
		return 0;
	}

	/// <summary>
	/// Starts anew at time 0: adds the prefabs and builds the named scene, whose objects wake on the first frame.
	/// </summary>
	public static void Start(string name)
	{
		Engine.Reset();
		foreach(string stuff in new[] { "Stuff_1", "Stuff_2", "Stuff_3" })
		{
			GameObject prefab = new GameObject(stuff);
			prefab.AddComponent<SphereCollider>();
			prefab.AddComponent<StuffOneD>();
			Resources.Add(stuff, prefab);
		}
		GameObject blast = new GameObject("Blast");
		blast.AddComponent<ParticleSystem>();
		Resources.Add("Blast", blast);

		SceneManager.builder = Build;
		Build(name);
	}

	static void Build(string name)
	{
		scene = name;
		if(name == "Initial")
		{
			Initial_UI menu = new GameObject("Initial_UI").AddComponent<Initial_UI>();
			menu.salt = Child<Button>(menu, "salt");
			menu.scheol = Child<Button>(menu, "scheol");
			menu.mask = Child<Image>(menu, "Mask");
			return;
		}

		GameObject controller = new GameObject("GameController") { tag = "GameController" };
		controller.AddComponent<AudioSource>();
		GameManager manager = controller.AddComponent<GameManager>();

		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>().orthographic = true;
		camera.AddComponent<CamControl>();

		MainBody body = new GameObject("Player") { tag = "Player" }.AddComponent<MainBody>();
		body.sphere = Child<SphereCollider>(body, "Sphere").transform;
		body.sphere.gameObject.tag = "Sphere";
		body.sphere.gameObject.AddComponent<MeshRenderer>();
		body.sphere.gameObject.AddComponent<TrailRenderer>();
		body.normal = new Sprite { name = "normal" };
		body.click = new Sprite { name = "click" };
		SpriteRenderer halo = Child<SpriteRenderer>(body, "Halo");
		halo.sprite = body.normal;
		body.halo = halo.transform;
		Child<InputUnit>(body, "InputUnit");
		body.parti = new GameObject("Particles").AddComponent<ParticleSystem>();
		body.parti_2 = new GameObject("Particles_2").AddComponent<ParticleSystem>();

		manager.generator = new GameObject("Generator").AddComponent<Generator>();
		manager.generator.stuffSpawnTime = new float[] { 2, 5, 8, 11, 14, 17, 19 };

		M_UICanvas ui = new GameObject("M_UICanvas").AddComponent<M_UICanvas>();
		ui.count = Child<Text>(ui, "Count");
		ui.bgmTimeTxt = Child<Text>(ui, "BgmTime");
		ui.btnSalt = Child<Button>(ui, "btnSalt");
		ui.btnScheol = Child<Button>(ui, "btnScheol");
		ui.mask = Child<Image>(ui, "Mask");

		// Private [SerializeField] fields, set the way Unity's loader sets them.
		typeof(GameManager).GetField("ui", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, ui);
		typeof(GameManager).GetField("bgMusic", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, new AudioClip { name = name });
	}

	static T Child<T>(Component parent, string name) where T : Component, new()
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child.AddComponent<T>();
	}

	/// <summary>
	/// Runs the frames up to the line's time, then does what it says; false for a line it can't read.
	/// </summary>
	public static bool Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(words.Length < 2 || !float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
			return false;

		RunTo(seconds);
		string what = string.Join(" ", words.Skip(1));
		switch(what)
		{
			case "click": { Input.Click(); break; }
			case "hold": { Input.Hold(true); break; }
			case "release": { Input.Hold(false); break; }
			case "key 1": case "key 2": case "key 3": { Input.PressKey(KeyCode.Alpha1 + (what[4] - '1')); break; }
			case "show": { Console.WriteLine(Show()); break; }
			default:
			{
				GameObject shown = words.Length == 3 && words[1] == "button" ? GameObject.Find(words[2]) : null;
				Button button = shown ? shown.GetComponent<Button>() : null;
				if(!button)
					return false;
				button.onClick.Invoke();
				break;
			}
		}
		return true;
	}

	/// <summary>
	/// Runs the frames up to that time.
	/// </summary>
	public static void RunTo(float seconds)
	{
		while(Time.time < seconds)
			Engine.Frame();
	}

	/// <summary>
	/// One line of what the screen shows.
	/// </summary>
	public static string Show()
	{
		string shown = FormattableString.Invariant($"{Time.time:F2} {scene}");
		GameObject controller = GameObject.FindGameObjectWithTag("GameController");
		if(controller)
		{
			MainBody body = GameObject.FindGameObjectWithTag("Player").GetComponent<MainBody>();
			Transform camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
			GameObject count = GameObject.Find("Count");
			shown += " score " + controller.GetComponent<GameManager>().GetScore()
				+ " song " + GameObject.Find("BgmTime").GetComponent<Text>().text
				+ (count ? " count " + count.GetComponent<Text>().text : "")
				+ (GameObject.Find("btnSalt") ? " button btnSalt" : "")
				+ (GameObject.Find("btnScheol") ? " button btnScheol" : "")
				+ " camera " + (camera.GetComponent<Camera>().orthographic ? "ortho " : "persp ") + camera.position
				+ " body " + body.transform.position
				+ " sphere " + (body.sphere.gameObject.activeSelf ? "on " : "off ") + body.sphere.position
				+ FormattableString.Invariant($" radius {body.sphere.GetComponent<SphereCollider>().radius:F2}")
				+ " trail " + (body.sphere.GetComponent<TrailRenderer>().enabled ? "on" : "off")
				+ " halo " + body.halo.GetComponent<SpriteRenderer>().sprite.name
				+ " items " + UnityEngine.Object.FindObjectsOfType<StuffOneD>().Length;
		}
		return shown + FormattableString.Invariant($" mask {GameObject.Find("Mask").GetComponent<Image>().color.a:F2}");
	}
}
