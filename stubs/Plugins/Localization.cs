// Stand-in for NGUI's Localization: the texts of the game's localization file, Localization.txt
// beside the program (a "KEY,English" header, then one "key,text" a line).
using System;
using System.Collections.Generic;
using System.IO;

public static class Localization
{
	static Dictionary<string, string> texts;

	/// <summary>The text for the key, else the key.</summary>
	public static string Get(string key)
	{
		if (texts == null)
		{
			texts = new Dictionary<string, string>();
			string path = Path.Combine(AppContext.BaseDirectory, "Localization.txt");
			string[] lines = File.Exists(path) ? File.ReadAllLines(path) : new string[0];
			for (int i = 1; i < lines.Length; i++)
			{
				int comma = lines[i].IndexOf(',');
				if (comma > 0)
				{
					texts[lines[i].Substring(0, comma)] = lines[i].Substring(comma + 1);
				}
			}
		}
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}
}
