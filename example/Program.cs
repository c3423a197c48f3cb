// The host's part of Unity's player: builds each scene that Unity would load, in build order,
// and plays it with typed commands (see README.md).
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program {
	public static readonly string[] Levels = { "welcome", "levelselect", "level1", "level2", "level3" };

	/// <summary>
	/// Level 0 is the menu and level 1 the level select, with each button's position set. Every
	/// other index, 2 to 4, builds the same scene: a fish starting at y = 1, water, and ten objects
	/// food1 to food10 tagged Food.
	/// </summary>
	static GameObject[] Build(int level) {
		if (level == 0)
			return new[] { new GameObject("menu", new AnimatedGifDrawer(), new StartAppBackPlugin(), new Demo()) };
		if (level == 1)
			return new[] { new GameObject("levelselect", new levelselectmenu {
				b1a = 50, b1b = 100, b2a = 300, b2b = 100, b3a = 550, b3b = 100,
				b4a = 50, b4b = 300, b5a = 300, b5b = 300, b6a = 550, b6b = 300 }) };
		var water = new GameObject("water");
		var fish = new GameObject("fish", new CharacterController(), new Rigidbody(),
			new FishEating { TotalTime = 60, water = water }, new level1complete { TotalTime = 60, water = water },
			new MoveForwardAuto(), new UnderWater { WaterLevel = 0 });
		fish.transform.position = new Vector3(0, 1, 0);
		var food = Enumerable.Range(1, 10).Select(n => new GameObject("food" + n) { tag = "Food" });
		return new[] { fish, water }.Concat(food).ToArray();
	}

	/// <summary>Every public art field left empty in the inspector gets a blank placeholder named
	/// after the field.</summary>
	static GameObject[] Placeholders(GameObject[] objects) {
		// Reflection goes over the public fields of every component. A field is filled only when
		// it is null and its type derives from UnityEngine.Object, so Object itself and string
		// fields stay as they are. The blank takes the field's name, and GUI prints that name, so
		// an empty HealthBar1 texture draws as "Label HealthBar1 …".
		foreach (var c in objects.SelectMany(o => o.components))
			foreach (var f in c.GetType().GetFields())
				if (f.GetValue(c) == null && f.FieldType.IsSubclassOf(typeof(Object))) {
					var blank = (Object)Activator.CreateInstance(f.FieldType);
					blank.name = f.Name;
					f.SetValue(c, blank);
				}
		return objects;
	}

	/// <summary>Starts the player in the first scene.</summary>
	public static void Start() {
		Player.levels = Levels;
		// build runs on every Load, so each load of a level gets fresh objects and fresh
		// placeholders.
		Player.build = level => Placeholders(Build(level));
		Player.Load(0);
	}

	/// <summary>Runs one typed command.</summary>
	public static void Run(string command) {
		// Runs of spaces collapse. A blank line gives a null first word and falls to the help
		// text. A missing argument throws, and Main prints the message.
		var a = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (a.FirstOrDefault()) {
		case "click":
			// The tap lasts for one frame. Only a Button drawn in that frame's OnGUI, with the
			// point inside its rectangle, takes it.
			Player.tap = (float.Parse(a[1]), float.Parse(a[2]));
			Player.Frame();
			break;
		case "key":
			Player.key = a[1];
			Player.Frame();
			break;
		case "wait":
			// A number of seconds becomes a count of frames, so "wait 2" runs 120 frames. The loop
			// stops early once Application.Quit has run.
			for (int n = (int)Math.Round(float.Parse(a[1]) * Player.fps); n > 0 && !Player.quit; n--)
				Player.Frame();
			break;
		case "hit":
			// First throws when the name is gone, as with a food that was already eaten. The
			// collision goes out after Start and before Update.
			var fish = Player.objects.First(o => o.name == "fish");
			var other = Player.objects.First(o => o.name == a[1]);
			Player.Frame(() => Player.Send(fish.components, "OnCollisionEnter", new Collision { gameObject = other }));
			break;
		case "send":
			Player.Frame(() => Player.Send(Player.Scripts(), a[1]));
			break;
		case "look":
			// OnGUI runs in this frame first, so drawn holds what is on screen now.
			Player.Frame();
			Console.WriteLine($"scene {Levels[Application.loadedLevel]}, timeScale {Time.timeScale}, fog {(RenderSettings.fog ? "on" : "off")} {RenderSettings.fogColor} density {RenderSettings.fogDensity}");
			foreach (var o in Player.objects.Where(o => o.active))
				Console.WriteLine($"object {o.name} at {o.transform.position}");
			foreach (var d in Player.drawn)
				Console.WriteLine(d);
			break;
		default:
			Console.WriteLine("commands: click X Y, key NAME, wait SECONDS, hit NAME, send METHOD, look");
			break;
		}
	}

	public static void Main() {
		Start();
		string line;
		while (!Player.quit && (line = Console.ReadLine()) != null)
			try { Run(line); } catch (Exception e) { Console.WriteLine(e.Message); }
	}
}
