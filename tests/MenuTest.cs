// Shared set-up of the tests: a fresh save folder and fresh game statics for each test, and the
// menu scene started the way the example starts it.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class MenuTest : IDisposable
{
	protected readonly string SaveDir;

	protected MenuTest()
	{
		SaveDir = Path.Combine(Path.GetTempPath(), "menu-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(SaveDir);
		Environment.SetEnvironmentVariable("GAME_SAVE_DIR", SaveDir);
		Host.Reset();
		DataSaver.notFirstTime = false;
		DataSaver.Inventory = new int[40];
		DataSaver.SelectedGameMode = DataSaver.GameModes.None;
		DataSaver.ChallangeNumber = 0;
		DataSaver.SurvivalFight = 0;
		DataSaver.giveReward = false;
		DataSaver.giveStoryReward = false;
		RouletteScript.goin = false;
		RouletteScript.goOut = false;
		TutorialScript.LocalPhase = 0;
		CharDataFighters.lastSelected = 0;
	}

	/// <summary>Loads the menu as the example's start does.</summary>
	protected static void StartMenu()
	{
		Commands.StartMenu();
		Assert.Empty(Host.Errors);
	}

	/// <summary>Runs one typed command of the example and returns what it printed.</summary>
	protected static string Run(string line)
	{
		string output = Commands.Run(line);
		Assert.DoesNotContain("error:", output);
		Assert.Empty(Host.Errors);
		return output;
	}

	protected static T Get<T>(string objectName) where T : Component
	{
		return Host.Find(objectName).GetComponent<T>();
	}

	public void Dispose()
	{
		Host.Reset();
		Environment.SetEnvironmentVariable("GAME_SAVE_DIR", null);
		try { Directory.Delete(SaveDir, true); } catch (IOException) { }
	}
}
