// The host's part: `dotnet run --project example -- LEVEL < SCRIPT` builds scene LEVEL and runs one
// frame per input line, printing the screen where a line says `show`. A line is `[N*] token...`
// (N frames alike): a held key by its engine name with _ for a space (w, left_shift, ...), mouse0
// and mouse1 held, at:X,Y the mouse, click:X,Y a GUI click, type:TEXT typed text (_ a space, \b a
// backspace), show. X,Y are pixels from the top left. A blank line is a frame without input; #
// starts a comment, and a line holding only a comment is no frame.
using System;
using UnityEngine;

public static class Program
{
	static Vector2 mouse = new Vector2(Screen.width / 2, Screen.height / 2);

	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.LoadLevel(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.Write(Play(line));
		}
	}

	/// <summary>Runs the frames of one input line; returns the screen print when the line says show.</summary>
	public static string Play(string line)
	{
		int comment = line.IndexOf('#');
		if (comment >= 0)
		{
			if (line.Substring(0, comment).Trim() == "")
			{
				return "";
			}
			line = line.Substring(0, comment);
		}
		int frames = 1;
		bool show = false;
		FrameInput input = new FrameInput();
		foreach (string token in line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
		{
			if (token.EndsWith("*") && int.TryParse(token.TrimEnd('*'), out int n)) frames = n;
			else if (token == "show") show = true;
			else if (token == "mouse0" || token == "mouse1") input.mouseButtons.Add(token[5] - '0');
			else if (token.StartsWith("at:")) mouse = Point(token.Substring(3));
			else if (token.StartsWith("click:")) input.click = Point(token.Substring(6));
			else if (token.StartsWith("type:")) input.typed = token.Substring(5).Replace("\\b", "\b").Replace('_', ' ');
			else input.keys.Add(token.Replace('_', ' '));
		}
		input.mouse = mouse;
		for (int i = 0; i < frames; i++)
		{
			Engine.RunFrame(input);
		}
		return show ? Engine.Render() : "";
	}

	static Vector2 Point(string xy)
	{
		string[] parts = xy.Split(',');
		return new Vector2(float.Parse(parts[0]), float.Parse(parts[1]));
	}
}
