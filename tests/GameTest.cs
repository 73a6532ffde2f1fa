using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one global world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a new world and plays the start's scenes, as the start does.
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		Engine.Reset();
		GameEnums.i_CurrentTrainSelected = GameEnums.iCurrentLevel = GameEnums.iMenuEnableIndex = 0;
		GameEnums.sSceneToBeLoaded = string.Empty;
		TrainSelectionHandler.clickIndex = 0;
		MenuTankScript.stopTank = false;
		TutorialScript.enemyName = string.Empty;
		GameManger.currentTime = -60;
		// Counted already: only the first-start test sends HitURL's request.
		PlayerPrefs.SetInt("UniqueUser", 1);
		Scenes.Register();
	}

	protected string Output => output.ToString();
	protected int Count(string text) => Regex.Matches(Output, Regex.Escape(text)).Count;
	protected string Scene => Output.Split('\n').Last(l => l.StartsWith("Scene: ")).Substring(7).Trim();

	// The game starts on "Menu"; then the scene asked for.
	protected static void Start(string scene = "Menu")
	{
		Load("Menu");
		if (scene != "Menu") Load(scene);
	}

	protected static void Level(int n, int tank = 0)
	{
		GameEnums.iCurrentLevel = n;
		GameEnums.i_CurrentTrainSelected = tank;
		Start("Level" + n);
	}

	// Loaded at the end of a frame; its scripts start in the next.
	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Wait(0.04f);
	}

	protected static void Wait(float seconds) => Program.Wait(seconds);
	protected static void Click(string obj, string method, object arg = null) => Program.Run($"click {obj} {method} {arg}");
	protected static void Garage(string click, float wait = 0.4f)
	{
		Click("TrainSelectionHandler", "OnClick", click);
		Wait(wait);
	}

	protected static GameObject Find(string name) => Engine.Scene.FirstOrDefault(g => g.name == name);
	protected static T Get<T>(string name) where T : class => Find(name).GetComponent<T>();
	protected static bool Active(string name) => Find(name).activeInHierarchy;
	protected static float Scale(string name) => Find(name).transform.localScale.x;
	protected static EnemyScript Enemy(string name) => Get<EnemyScript>(name);
}
