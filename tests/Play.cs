using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh run of the game for one test: its own save folder, the engine and the scripts' static
/// fields as at a program start, a seeded Random, and the example's scene. Saves made before the
/// first command are what the game finds at launch.
/// </summary>
public sealed class Play
{
	/// <summary>The scripts' static fields as the program starts, taken before any test runs.</summary>
	static readonly Dictionary<FieldInfo, object> Initial = new Dictionary<FieldInfo, object>();

	static Play()
	{
		if (Directory.Exists(Saves)) {
			Directory.Delete(Saves, true);
		}
		foreach (Type t in typeof(GameManager).Assembly.GetTypes()) {
			if (t.IsSubclassOf(typeof(MonoBehaviour))) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
					Initial[f] = f.GetValue(null);
				}
			}
		}
	}

	public readonly GameScene Scene;
	static readonly string Saves = Path.Combine(Path.GetTempPath(), "game-tests");
	public readonly string DataPath = Path.Combine(Saves, Guid.NewGuid().ToString("N"));

	public Play(int seed = 1, string dataPath = null)
	{
		DataPath = dataPath ?? DataPath;
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
		Engine.Reset();
		SocialConnector.shares.Clear();
		foreach (KeyValuePair<FieldInfo, object> f in Initial) {
			f.Key.SetValue(null, f.Value);
		}
		UnityEngine.Random.InitState(seed);
		Scene = new GameScene();
	}

	/// <summary>A run just started by a tap on the title, with the hero at the given level.</summary>
	public static Play Running(int heroLevel)
	{
		Play play = new Play();
		PlayerPrefs.SetInt("CubeLv", heroLevel);
		play.Do("wait 1", "click Title", "wait 1");
		return play;
	}

	/// <summary>Runs the commands and returns what the screen showed after the last.</summary>
	public string Do(params string[] commands)
	{
		string screen = string.Empty;
		foreach (string command in commands) {
			screen = Scene.Command(command);
		}
		return screen;
	}

	public Vector3 Hero => Scene.Hero.transform.localPosition;
	public GroundScript Ground => GameObject.Find("Ground").GetComponent<GroundScript>();
	public string Score => Scene.Manager.ScoreText.text;
	public string Levels => Scene.Manager.LvText.text;

	/// <summary>Puts the hero at x and y, as if it had run there.</summary>
	public void Teleport(float x, float y)
	{
		Scene.Hero.transform.localPosition = new Vector3(x, y, 0f);
	}

	/// <summary>A copy of the prefab placed relative to the hero, as a platform would place it.</summary>
	public GameObject Spawn(GameObject prefab, float dx, float dy)
	{
		return UnityEngine.Object.Instantiate(prefab, Scene.Hero.transform.position + new Vector3(dx, dy, 0f), Quaternion.identity);
	}

	public static List<GameObject> All(string name)
	{
		return Engine.objects.FindAll(o => o.name == name && o.inScene);
	}
}
