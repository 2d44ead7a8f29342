using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's game afresh for each test, with its own saved settings file, and fails a test whose scripts threw.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter output = new StringWriter();
	/// <summary>The stand-in score server that the game's posts reach through HTTP_PROXY.</summary>
	protected static readonly ScoreServer Server = StartServer();

	static ScoreServer StartServer()
	{
		ScoreServer server = new ScoreServer(0);
		server.Start();
		Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + server.Port);
		return server;
	}

	protected GameTest()
	{
		PlayerPrefs.FilePath = Path.GetTempFileName();
		File.Delete(PlayerPrefs.FilePath);
		Engine.Out = output;
		Engine.Reset();
		Scenes.Register();
	}

	/// <summary>Saves a profile as the game saves it, changed by the given action.</summary>
	protected static KnightClass Profile(Action<KnightClass> change = null)
	{
		KnightClass k = new KnightClass("Knight") { id = "knightid" };
		if (change != null) change(k);
		PPSerialisation.Save("PLAYER", k);
		return k;
	}

	protected static KnightClass Saved() { return (KnightClass)PPSerialisation.Load("PLAYER"); }

	/// <summary>Loads a scene as Application.LoadLevel does at the end of a frame, and runs the scene's first frame.</summary>
	protected static void Open(object level)
	{
		if (level is int i) Application.LoadLevel(i); else Application.LoadLevel((string)level);
		Engine.Frame();
		Engine.Frame();
	}

	protected void Do(params string[] commands)
	{
		foreach (string c in commands) Engine.Command(c);
	}

	protected static bool Shows(string item) { return Engine.Screen.Contains(item); }

	/// <summary>A new start of the program: everything but the saved settings file is forgotten.</summary>
	protected static void Restart()
	{
		Engine.Reset();
		Open(0);
	}

	public virtual void Dispose()
	{
		File.Delete(PlayerPrefs.FilePath);
		Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));
		Assert.DoesNotContain("no button", output.ToString());
	}
}
