// Working replacement for the Anti-Cheat Toolkit's CodeStage.AntiCheat.ObscuredTypes: the types
// convert both ways to plain values and ObscuredPrefs keeps them in memory. Values are kept
// plainly: there is no obfuscation here and no decoder.
using System.Collections.Generic;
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

	// A key that was never set reads as 0 or Vector3.zero.
	public static class ObscuredPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		public static int GetInt (string key) => values.TryGetValue (key, out var v) ? (int)v : 0;
		public static void SetInt (string key, int value) => values[key] = value;
		public static Vector3 GetVector3 (string key) => values.TryGetValue (key, out var v) ? (Vector3)v : Vector3.zero;
		public static void SetVector3 (string key, Vector3 value) => values[key] = value;
		public static void DeleteKey (string key) => values.Remove (key);
		public static void DeleteAll () => values.Clear ();
	}
}
