// Stand-in for UnityEngine.PlayerPrefs: saved ints kept in a text file, one "key=value" a line.
// The file is the one given to Engine.Reset, else PlayerPrefs.txt in the working folder.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, int> values;

		internal static void Open(string path)
		{
			file = path;
			values = new Dictionary<string, int>();
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					string[] pair = line.Split('=');
					values[pair[0]] = int.Parse(pair[1]);
				}
			}
		}

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					Open("PlayerPrefs.txt");
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
		}
	}
}
