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

	/// <summary>
	/// Starts the program again once the first start has saved its data, with this number saved
	/// under this key besides.
	/// </summary>
	public void Restart(string key, int value)
	{
		Do("wait 1");
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
		Restart();
	}

	public void Do(params string[] commands)
	{
		foreach (string command in commands)
			Host.Execute(command, Output);
	}

	/// <summary>Taps the middle of the first button drawn with this image, and waits half a second.</summary>
	public void Press(string button)
	{
		DrawItem item = Engine.DrawList.First(i => i.Kind == "button" && i.Text == button);
		Do("click " + (int)(item.Rect.x + item.Rect.width / 2) + " " + (int)(item.Rect.y + item.Rect.height / 2), "wait 0.5");
	}

	/// <summary>The names and texts that the last frame drew.</summary>
	public string Screen
	{
		get { return string.Join("\n", Engine.DrawList.Select(item => item.ToString())); }
	}

	/// <summary>Whether the last frame drew an image, a button or a label of this name or text.</summary>
	public bool Shows(string text)
	{
		return Engine.DrawList.Any(item => item.Text == text);
	}

	/// <summary>The texts of the labels that the last frame drew, trimmed.</summary>
	public string[] Labels()
	{
		return Engine.DrawList.Where(item => item.Kind == "label").Select(item => item.Text.Trim()).ToArray();
	}

	/// <summary>The text of the label drawn last at x,y, or null.</summary>
	public string Label(float x, float y)
	{
		DrawItem item = Engine.DrawList.LastOrDefault(i => i.Kind == "label" && (int)i.Rect.x == (int)x && (int)i.Rect.y == (int)y);
		return item == null ? null : item.Text;
	}

	public void Dispose()
	{
		Engine.Reset();
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		try { Directory.Delete(DataDir, true); } catch (IOException) { }
	}
}
