// Working replacement for the Anti-Cheat Toolkit's CodeStage.AntiCheat.ObscuredTypes: the types
// convert both ways to plain values and ObscuredPrefs keeps them in prefs.txt in the working folder,
// one line a key: the key, its kind (int or Vector3) and the value, split by tabs. Values are kept
// plainly: there is no obfuscation here and no decoder.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		int value;
		public static implicit operator ObscuredInt (int v) => new ObscuredInt { value = v };
		public static implicit operator int (ObscuredInt o) => o.value;
	}

	public struct ObscuredVector3
	{
		Vector3 value;
		public static implicit operator ObscuredVector3 (Vector3 v) => new ObscuredVector3 { value = v };
		public static implicit operator Vector3 (ObscuredVector3 o) => o.value;
	}

	// A key that was never set reads as 0 or Vector3.zero. The file is read on first use and written
	// whole after each change; a missing file holds no values.
	public static class ObscuredPrefs
	{
		const string file = "prefs.txt";
		static Dictionary<string, object> stored;

		static Dictionary<string, object> values {
			get {
				if (stored != null) return stored;
				stored = new Dictionary<string, object> ();
				if (File.Exists (file))
					foreach (var w in File.ReadAllLines (file).Select (l => l.Split ('\t')).Where (w => w.Length == 3)) {
						var n = w[2].Split (' ').Select (f => float.Parse (f, CultureInfo.InvariantCulture)).ToArray ();
						stored[w[0]] = w[1] == "int" ? (object)int.Parse (w[2], CultureInfo.InvariantCulture) : new Vector3 (n[0], n[1], n[2]);
					}
				return stored;
			}
		}

		// The text last written: a change that leaves it the same, such as the picker's place stored
		// again each frame, doesn't touch the disk.
		static string written;

		static void Save ()
		{
			var text = string.Concat (values.Select (p => p.Key + "\t" + (p.Value is Vector3 v
				? "Vector3\t" + string.Join (" ", new[] { v.x, v.y, v.z }.Select (f => f.ToString ("R", CultureInfo.InvariantCulture)))
				: "int\t" + ((int)p.Value).ToString (CultureInfo.InvariantCulture)) + "\n"));
			if (text == written) return;
			File.WriteAllText (file, text);
			written = text;
		}

		public static int GetInt (string key) => values.TryGetValue (key, out var v) ? (int)v : 0;
		public static void SetInt (string key, int value) { values[key] = value; Save (); }
		public static Vector3 GetVector3 (string key) => values.TryGetValue (key, out var v) ? (Vector3)v : Vector3.zero;
		public static void SetVector3 (string key, Vector3 value) { values[key] = value; Save (); }
		public static void DeleteKey (string key) { values.Remove (key); Save (); }
		public static void DeleteAll () { values.Clear (); Save (); }
	}
}
