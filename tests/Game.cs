using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads a level of example/ with the tallies, time, input and seed reset, and plays it as the program does.</summary>
public abstract class Game
{
	protected Game()
	{
		foreach (var field in typeof(GlobalValues).GetFields())
			field.SetValue(null, field.FieldType == typeof(int) ? 0 : (object)0f);
		Time.timeScale = 1;
		Engine.input.Clear();
		Engine.sounds.Clear();
		Engine.loaded.Clear();
		Engine.quit = false;
		UnityEngine.Random.seed = 7;
		Program.RegisterLevels();
	}

	protected static void Load(string level) => Engine.Load(level);

	/// <summary>Carries out the example's commands and returns what they printed.</summary>
	protected static string Run(params string[] commands)
	{
		var output = new StringWriter();
		foreach (string command in commands)
			Program.Run(command, output);
		return output.ToString();
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static int Count(string name) => Engine.Scene.Count(g => g.name == name);
	protected static IEnumerable<string> Labels => Engine.drawn.Where(d => d.text != null).Select(d => d.text);

	protected static readonly float[] SpawnHeights = { 3, 10.5f, 18 };
}
