// Stand-in for the maker's library jaldavik.net.dll: Convert, only the members CydeBex calls.
using System;

namespace Jaldavik.Net
{
	public static class Convert
	{
		/// <summary>
		/// "1" and "true" (any case) are true, everything else is false.
		/// </summary>
		public static bool StringToBool (string s)
		{
			s = (s ?? "").Trim ();
			return s == "1" || String.Equals (s, "true", StringComparison.OrdinalIgnoreCase);
		}
	}
}
