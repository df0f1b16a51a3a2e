// Stand-in for the maker's library jaldavik.net.dll: RegistryRoutines, only the members CydeBex calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Jaldavik.Net
{
	/// <summary>
	/// String values in the registry. A recent list is kept as values named by their position,
	/// "0" being the newest; gaps left by deleted values are closed on the next push.
	/// </summary>
	public static class RegistryRoutines
	{
		public static string ReadStringFromRegistry (RegistryKey key, string name, string defaultValue)
		{
			object value = key.GetValue (name);
			return value == null ? defaultValue : value.ToString ();
		}

		public static void WriteStringToRegistry (RegistryKey key, string name, string value)
		{
			key.SetValue (name, value);
		}

		public static void PushItemToRecentList (RegistryKey key, string item, int maxCount)
		{
			List<string> list = ReadRecentList (key);
			list.RemoveAll (s => String.Equals (s, item, StringComparison.OrdinalIgnoreCase));
			list.Insert (0, item);
			foreach (string name in key.GetValueNames ())
			{
				key.DeleteValue (name);
			}
			for (int i = 0; i < list.Count && i < maxCount; i++)
			{
				key.SetValue (i.ToString (), list[i]);
			}
		}

		public static void FillComboWithRegistryValues (ComboBox combo, RegistryKey key, bool clear)
		{
			if (clear)
			{
				combo.Items.Clear ();
			}
			combo.Items.AddRange (ReadRecentList (key).ToArray ());
		}

		private static List<string> ReadRecentList (RegistryKey key)
		{
			int position;
			return key.GetValueNames ()
				.OrderBy (name => Int32.TryParse (name, out position) ? position : Int32.MaxValue)
				.Select (name => ReadStringFromRegistry (key, name, ""))
				.ToList ();
		}
	}
}
