// The start: does the engine's part (builds the scenes, runs frames) and reads typed commands,
// from standard input or from the file named as the first argument.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Host
{
	static int Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Boot();
		string line;
		while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
		{
			if (!Execute(line, Console.Out))
				break;
		}
		// The end of the input closes the game as quit does.
		if (!Engine.QuitRequested)
			Execute("quit", Console.Out);
		Console.Out.Flush();
		return 0;
	}

	/// <summary>
	/// Registers the scenes and prefabs, builds the first scene and runs its first frame, as the
	/// engine does at launch.
	/// </summary>
	public static void Boot()
	{
		Scenes.Register();
		Engine.Start(Scenes.First);
		Engine.Frame();
	}

	/// <summary>
	/// Runs one command line. Returns false once the game is closed.
	/// </summary>
	public static bool Execute(string line, TextWriter output)
	{
		List<string> words = Split(line);
		if (words.Count == 0 || words[0].StartsWith("#"))
			return true;
		switch (words[0])
		{
		case "wait":
			Engine.Wait(Number(words, 1));
			break;
		case "click":
			Engine.Click(Number(words, 1), Number(words, 2));
			break;
		case "swipe":
			Engine.Swipe(Number(words, 1), Number(words, 2), Number(words, 3), Number(words, 4));
			break;
		case "back":
			Engine.Back();
			break;
		case "hit":
		case "leave":
		case "collide":
			try
			{
				Engine.Contact(words[0], words[1], words[2]);
			}
			catch (ArgumentException e)
			{
				output.WriteLine(e.Message);
			}
			break;
		case "screen":
			foreach (DrawItem item in Engine.DrawList)
				output.WriteLine(item);
			output.WriteLine("--");
			break;
		case "home":
			Engine.Home();
			break;
		case "quit":
			Application.Quit();
			Engine.Frame();
			return false;
		default:
			output.WriteLine("unknown command: " + words[0]);
			break;
		}
		return !Engine.QuitRequested;
	}

	static float Number(List<string> words, int index)
	{
		return float.Parse(words[index], CultureInfo.InvariantCulture);
	}

	// Words are split on spaces; a name with spaces is written in double quotes.
	static List<string> Split(string line)
	{
		List<string> words = new List<string>();
		int i = 0;
		while (i < line.Length)
		{
			if (line[i] == ' ' || line[i] == '\t')
			{
				i++;
				continue;
			}
			int start = i;
			if (line[i] == '"')
			{
				int end = line.IndexOf('"', i + 1);
				if (end < 0)
					end = line.Length;
				words.Add(line.Substring(i + 1, end - i - 1));
				i = end + 1;
				continue;
			}
			while (i < line.Length && line[i] != ' ' && line[i] != '\t')
				i++;
			words.Add(line.Substring(start, i - start));
		}
		return words;
	}
}
