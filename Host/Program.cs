// The start: does the Unity editor's part. Registers the scene builders, loads MainScene, then reads
// commands from standard input, one a line, until `quit` or the end of input:
//   frames [N] | click PATH | call PATH METHOD [ARG] | type PATH TEXT | down X Y | move X Y | up X Y | key NAME | dump [PATH] | quit
// PATH is a hierarchy path "Root/Child/Leaf"; a word holding spaces can be written in double quotes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using StandIn;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Console.OutputEncoding = new UTF8Encoding(false);
		Console.InputEncoding = new UTF8Encoding(false);
		Scenes.RegisterAll();
		try { Engine.LoadScene("MainScene"); }
		catch (Exception e) { Console.WriteLine("error: MainScene: " + e.Message); }
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			var words = Split(line);
			if (words.Count == 0 || words[0].StartsWith("#")) continue;
			if (words[0] == "quit") break;
			try { Run(words); }
			catch (Exception e) { Console.WriteLine("error: " + words[0] + ": " + (e is System.Reflection.TargetInvocationException t && t.InnerException != null ? t.InnerException : e).Message); }
		}
		Engine.Quit();
		return 0;
	}

	public static void Run(List<string> w)
	{
		var ci = CultureInfo.InvariantCulture;
		switch (w[0])
		{
			case "frames":
				int n = 1;
				if (w.Count > 1 && !int.TryParse(w[1], NumberStyles.Integer, ci, out n)) { Console.WriteLine("error: frames: not a number: " + w[1]); return; }
				Engine.RunFrames(n);
				break;
			case "click":
				if (w.Count < 2) { Console.WriteLine("error: click: PATH missing"); return; }
				if (Engine.Click(w[1])) Console.WriteLine("clicked " + w[1]);
				else Console.WriteLine("error: click: no active Button at " + w[1]);
				break;
			case "call":
				if (w.Count < 3) { Console.WriteLine("error: call: PATH METHOD missing"); return; }
				var target = Engine.FindPath(w[1]);
				if (target == null) { Console.WriteLine("error: call: no object at " + w[1]); return; }
				// The store's and the ad network's answers to PayManager are no button.
				if (target.GetComponent<PayManager>() != null) { Console.WriteLine("error: call: PayManager takes only the store's and the ad network's answers"); return; }
				var r = Engine.Call(w[1], w[2], w.Count > 3 ? w[3] : null);
				if (r == null) Console.WriteLine("error: call: no public method " + w[2] + (w.Count > 3 ? "(" + w[3] + ")" : "()") + " on " + w[1]);
				else Console.WriteLine(r.Length > 0 ? "called " + w[2] + ": " + r : "called " + w[2]);
				break;
			case "type":
				if (w.Count < 3) { Console.WriteLine("error: type: PATH TEXT missing"); return; }
				string text = string.Join(" ", w.GetRange(2, w.Count - 2));
				if (Engine.Type(w[1], text)) Console.WriteLine("typed " + text);
				else Console.WriteLine("error: type: no active InputField at " + w[1]);
				break;
			case "down":
			case "move":
			case "up":
				if (w.Count < 3 || !float.TryParse(w[1], NumberStyles.Float, ci, out var x) || !float.TryParse(w[2], NumberStyles.Float, ci, out var y))
				{ Console.WriteLine("error: " + w[0] + ": X Y expected"); return; }
				Engine.Mouse(x, y, w[0] != "up");
				Engine.RunFrames(1);
				break;
			case "key":
				if (w.Count < 2 || !Enum.TryParse<KeyCode>(w[1], true, out var key)) { Console.WriteLine("error: key: unknown key " + (w.Count > 1 ? w[1] : "")); return; }
				Engine.Key(key);
				Engine.RunFrames(1);
				break;
			case "dump":
				if (w.Count > 1 && Engine.FindPath(w[1]) == null) { Console.WriteLine("error: dump: no object at " + w[1]); return; }
				Console.Write(Engine.Dump(w.Count > 1 ? w[1] : null));
				break;
			default:
				Console.WriteLine("error: unknown command: " + w[0]);
				break;
		}
	}

	static List<string> Split(string line)
	{
		var words = new List<string>();
		var sb = new StringBuilder();
		bool quoted = false, any = false;
		foreach (char c in line.Trim())
		{
			if (c == '"') { quoted = !quoted; any = true; continue; }
			if (char.IsWhiteSpace(c) && !quoted)
			{
				if (any) { words.Add(sb.ToString()); sb.Clear(); any = false; }
				continue;
			}
			sb.Append(c); any = true;
		}
		if (any) words.Add(sb.ToString());
		return words;
	}
}
