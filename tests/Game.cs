using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Fails a test whose scripts logged an exception (the engine stand-in logs them, as Unity does).</summary>
public abstract class GameTest : IDisposable
{
	public void Dispose()
	{
		Assert.DoesNotContain("Exception:", Game.log.ToString());
	}
}

/// <summary>Starts the game afresh through the host's scene table, and drives it with the host's commands.</summary>
static class Game
{
	public static StringWriter log;

	public static void Fresh()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "bus-game-tests.prefs");
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		GoogleIAB.paid = false;
		MobileNativeDialog.open = null;
		JControlledCar.levelfail = false;
		selectedBikeData.cameFromLevelCompeter = false;
		Input.SetMouse(Vector3.zero, false);
		log = new StringWriter();
		Console.SetOut(log);
		Program.Start();
	}

	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Program.Frames(1);
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	public static string Scene { get { return Application.loadedLevelName; } }

	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	public static string Sku(int index)
	{
		return MTSInApps.Instance.allSkus[index];
	}
}
