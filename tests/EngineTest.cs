using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world, a save folder of its own and touch turned on.
/// </summary>
public abstract class EngineTest : IDisposable
{
	protected readonly List<string> logs = new List<string>();
	protected readonly List<string> warnings = new List<string>();
	protected readonly List<string> errors = new List<string>();

	protected EngineTest()
	{
		Engine.Reset();
		PlaySceneController.SetTouchEnabled(true);
		PlaySceneController.SetGravity(30f);
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "security-tests", Guid.NewGuid().ToString());
		Application.logMessageReceived = (message, stackTrace, type) =>
			(type == LogType.Error ? errors : type == LogType.Warning ? warnings : logs).Add(message);
	}

	protected static void RunFrames(int count, float deltaTime = 0.1f)
	{
		for(int i = 0; i < count; ++i)
		{
			Engine.RunFrame(deltaTime);
		}
	}

	/// <summary>
	/// A restart: the world is emptied and the scene's SaveModel loads the saves again.
	/// </summary>
	protected static void StartGame()
	{
		Engine.Reset();
		new GameObject("SaveModel").AddComponent<SaveModel>();
		RunFrames(1);
	}

	/// <summary>
	/// The texts of the panels of that name opened so far (each panel logs "name: text").
	/// </summary>
	protected List<string> Panels(string panelName)
	{
		return logs.FindAll(message => message.StartsWith(panelName + ": "));
	}

	public void Dispose()
	{
		Application.logMessageReceived = null;
		if(Directory.Exists(Application.persistentDataPath))
		{
			Directory.Delete(Application.persistentDataPath, true);
		}
	}
}
