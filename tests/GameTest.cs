using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the scene, the player's prefs and the game's static fields.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does, on prefs of its own, and keeps what the game prints.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter output = new StringWriter();
	protected readonly string prefs = Path.GetTempFileName();

	protected GameTest()
	{
		PlayerPrefs.path = prefs;
		MainMenu.isPanelActive = true;
		Unibiller.paysForTest = false;
		Console.SetOut(output);
		Host.Start();
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) Host.Command(command);
	}

	// A second run of the game: the prefs are read again from their file.
	protected void Restart()
	{
		PlayerPrefs.path = prefs;
		Host.Start();
	}

	protected static T Live<T>() where T : UnityEngine.Object
	{
		return (T)UnityEngine.Object.FindObjectsOfType(typeof(T)).Last();
	}

	protected static NuttyPlayer Player => Singleton<GameManager>.Instance.player;
	protected static GameManager.GameState Top => Singleton<MenuManager>.Instance.openMenus.Last().state;

	protected static void OpenLevels()
	{
		Run("wait 1.6", "click MainMenu.PlayBtnCallBack", "wait 1.1");
	}

	// Plays level 1 to 20 in a mode, until the story board has gone and the countdown has begun.
	protected static void Play(int level, string mode = "picture")
	{
		OpenLevels();
		Run("click SelectLevelController.LevelBtnCallBack " + level, "click ModeSelection.ModeSelectionCallBack " + mode + "_mode_btn", "wait 6.5");
	}

	// The numbers of the level's objects that the sought-object buttons show.
	protected static int[] Sought()
	{
		return GameObject.FindGameObjectsWithTag("ImageButton").Select(b => int.Parse(b.GetComponent<UISprite>().spriteName.Split('_')[1])).ToArray();
	}

	// Object n of the level, as LevelController numbers them.
	protected static GameObject Item(int n)
	{
		return GameObject.FindGameObjectWithTag("Objects").GetComponentsInChildren<UISprite>()[n - 1].gameObject;
	}

	protected static void FindAll()
	{
		foreach (int item in Sought()) Run("click LevelController.ObjectsBtnCallBack " + item);
		Run("wait 1.1");
	}
}
