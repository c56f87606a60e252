// Stand-in for UnityScript's runtime library: its growable Array and parseFloat.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();
		public void Add(object item) { items.Add(item); }

		public System.Array ToBuiltin(Type type)
		{
			System.Array a = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
			return a;
		}
	}

	public static class UnityBuiltins
	{
		/// <summary>Like JavaScript's parseFloat: the leading number, or NaN where there is none.</summary>
		public static float parseFloat(string s)
		{
			Match m = Regex.Match(s.TrimStart(), @"^[+-]?(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?");
			return m.Success ? float.Parse(m.Value, CultureInfo.InvariantCulture) : float.NaN;
		}
	}
}
