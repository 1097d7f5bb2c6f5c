using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does, in a data folder of its own, and drives it with the host's commands.
/// </summary>
public class Play : IDisposable
{
	public readonly string DataDir = Path.Combine(Path.GetTempPath(), "cricket-test-" + Guid.NewGuid().ToString("N"));
	public readonly StringWriter Output = new StringWriter();

	public Play(bool start = true)
	{
		Directory.CreateDirectory(DataDir);
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
		Console.SetOut(Output);
		if (start)
			Restart();
	}

	/// <summary>Starts the program again on the same saved data.</summary>
	public void Restart()
	{
		Engine.Reset();
		// A new process starts with the game's statics fresh; this one is left set by a stadium still loading.
		StadiumRotation.IS_STADIUM_LOADING = false;
		Host.Boot();
	}

	public void Do(params string[] commands)
	{
		foreach (string command in commands)
			Host.Execute(command, Output);
	}

	/// <summary>The names and texts that the last frame drew.</summary>
	public string Screen
	{
		get { return string.Join("\n", Engine.DrawList.Select(item => item.ToString())); }
	}

	public void Dispose()
	{
		Engine.Reset();
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		try { Directory.Delete(DataDir, true); } catch (IOException) { }
	}
}
