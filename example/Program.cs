// Does the engine host's part for the scripts in src/: builds the game's levels in code, as the
// engine would load its scenes, then runs frames and delivers input, mouse and collisions from
// commands read one a line from standard input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public static class Program
{
	public static int Main(string[] args)
	{
		RegisterLevels();
		string level = args.Length > 0 ? args[0] : "mainMenu";
		if (!Engine.Levels.Contains(level))
		{
			Console.WriteLine("levels: " + string.Join(", ", Engine.Levels));
			return 1;
		}
		if (args.Length > 1)
			Random.seed = int.Parse(args[1]);
		Engine.Load(level);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line, Console.Out);
		if (Engine.quit)
		{
			Report(Console.Out);
			Console.WriteLine("quit");
		}
		return 0;
	}

	/// <summary>Carries out one command: frames, input, mouse, hit, part, show or list.</summary>
	public static void Run(string line, TextWriter output)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		if (words[0] == "frames")
			Frames(words.Length > 1 ? int.Parse(words[1]) : 1, output);
		else if (words[0] == "input")
			Engine.input[string.Join(" ", words[1..^1])] = float.Parse(words[^1], CultureInfo.InvariantCulture);
		else if (words[0] == "list")
			foreach (var group in Engine.Scene.GroupBy(g => g.name).OrderBy(g => g.Key, StringComparer.Ordinal))
				output.WriteLine(group.Key + " " + group.Count());
		else if (GameObject.Find(words[1]) is GameObject target)
		{
			if (words[0] == "mouse")
				target.SendMessage(words[2] == "enter" ? "OnMouseEnter" : words[2] == "exit" ? "OnMouseExit" : "OnMouseDown");
			else if (words[0] == "hit")
				target.SendMessage("OnCollisionEnter", new Collision(Other(words[2]), new Vector3(0, 0, words.Length > 3 ? float.Parse(words[3], CultureInfo.InvariantCulture) : 10)));
			else if (words[0] == "part")
				target.SendMessage("OnCollisionExit", new Collision(Other(words[2]), Vector3.zero, true));
			else if (words[0] == "show")
				output.WriteLine(target.name + " at " + target.transform.position + " angles " + target.transform.localEulerAngles
					+ " parent " + (target.transform.parent ? target.transform.parent.name : "none")
					+ " colour " + (target.renderer ? target.renderer.material.color.ToString() : "none"));
		}
		else
			output.WriteLine(words[1] + " not found");
	}

	// The scene's object with that tag, or a new one with a collider (a bullet), gone at the frame's end.
	static Collider Other(string tag)
	{
		GameObject other = GameObject.FindWithTag(tag);
		if (!other)
		{
			other = new GameObject(tag) { tag = tag };
			other.AddComponent<Collider>();
			Object.Destroy(other);
		}
		return other.GetComponent<Collider>();
	}

	// Runs the frames, then prints what the last one drew and the sounds and loads since the last report.
	static void Frames(int count, TextWriter output)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Frame();
		foreach (Drawn d in Engine.drawn)
			output.WriteLine(d.text != null ? $"label ({d.rect.x}, {d.rect.y}) {d.text}" : $"texture ({d.rect.x}, {d.rect.y}, {d.rect.width}, {d.rect.height})");
		Report(output);
	}

	// Prints the sounds played and the levels loaded since the last report.
	static void Report(TextWriter output)
	{
		foreach (AudioClip clip in Engine.sounds)
			output.WriteLine("sound " + clip.name);
		foreach (string level in Engine.loaded)
			output.WriteLine("level " + level);
		Engine.sounds.Clear();
		Engine.loaded.Clear();
	}

	public static void RegisterLevels()
	{
		Engine.RegisterLevel("mainMenu", MainMenu);
		Engine.RegisterLevel("levelOptions", LevelOptions);
		Engine.RegisterLevel("killMatch", () => Match(false));
		Engine.RegisterLevel("flagMatch", () => Match(true));
	}

	static void MainMenu()
	{
		GameObject camera = Camera("MovetoSelect", "MovetoHelp", "MovetoCredits");
		Buttons(typeof(MenuObject), "", camera, ("Play", "isSelectGamemode"), ("Help", "isHelp"), ("Credits", "isCredits"), ("Quit", "isQuit"));
	}

	static void LevelOptions()
	{
		GameObject camera = Camera("MovetoSelect", "MovetoCredits");
		var buttons = new[] { ("Level", "isSelectlevel"), ("Credits", "isCredits"), ("Quit", "isQuit"), ("Continue", "isContinue") };
		Buttons(typeof(OptionsObject), "", camera, buttons);
		Buttons(typeof(TreeObject), "Tree", camera, buttons);
	}

	// A camera with one iTweenEvent a name, each with its own destination.
	static GameObject Camera(params string[] tweens)
	{
		var camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0, 1, -10);
		for (int i = 0; i < tweens.Length; i++)
		{
			var tween = camera.AddComponent<iTweenEvent>();
			tween.tweenName = tweens[i];
			tween.position = new Vector3(20 * (i + 1), 1, -10);
		}
		return camera;
	}

	// Buttons with a Renderer and the script, its flag set, aimed at the camera, with clips pop1..pop4 where it has them.
	static void Buttons(Type script, string prefix, GameObject camera, params (string name, string flag)[] buttons)
	{
		foreach (var (name, flag) in buttons)
		{
			var button = new GameObject(prefix + name);
			button.AddComponent<Renderer>();
			Component s = button.AddComponent(script);
			Set(s, flag, true);
			Set(s, "target", camera);
			for (int i = 1; i <= 4 && script.GetField("pop" + i) != null; i++)
				Set(s, "pop" + i, new AudioClip { name = "pop" + i });
		}
	}

	static void Set(Component script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);

	static void Match(bool flagMatch)
	{
		MazeGeneration maze = new GameObject("Maze").AddComponent<MazeGeneration>();
		maze.Wallpiece = Piece("Wall");
		maze.PostPiece = Piece("Post");
		maze.FloorPiece = Piece("Floor");
		maze.StairPiece = Piece("Stair");
		maze.RandomObjectA = Piece("Crate");
		maze.RandomObjectB = Piece("Barrel");
		if (flagMatch)
		{
			maze.Flag = Engine.Prefab("Flag");
			maze.Flag.AddComponent<Collider>();
		}
		Type[] scripts = flagMatch
			? new[] { typeof(Player1Flag), typeof(Player2Flag), typeof(Player3Flag), typeof(Player4Flag) }
			: new[] { typeof(Player1), typeof(Player2), typeof(Player3), typeof(Player4) };
		GameObject[] players = Enumerable.Range(0, 4).Select(i => Player(i + 1, scripts[i], maze.Flag)).ToArray();
		maze.PlayerOnePrefab = players[0];
		maze.PlayerTwoPrefab = players[1];
		maze.PlayerThreePrefab = players[2];
		maze.PlayerFourPrefab = players[3];
	}

	static GameObject Piece(string name)
	{
		GameObject piece = Engine.Prefab(name);
		piece.AddComponent<Renderer>();
		return piece;
	}

	static GameObject Player(int number, Type script, GameObject flag)
	{
		GameObject player = Engine.Prefab("Player" + number);
		player.AddComponent<CharacterController>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>();
		player.AddComponent<Player_Behaviour>();
		var deadSpawn = new GameObject("DeadSpawn");
		deadSpawn.transform.parent = player.transform;
		new GameObject("Shotgun").transform.parent = player.transform;
		Component s = player.AddComponent(script);
		Set(s, "crosshairImage", new Texture2D(32, 32));
		Set(s, "body", Engine.Prefab("Body").AddComponent<Rigidbody>());
		Set(s, "gun", Engine.Prefab("Gun").AddComponent<Rigidbody>());
		Set(s, "deadSpawn", deadSpawn.transform);
		if (flag)
			Set(s, "flag", flag.transform);
		return player;
	}
}
