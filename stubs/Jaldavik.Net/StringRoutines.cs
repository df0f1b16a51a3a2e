// Stand-in for the maker's library jaldavik.net.dll: StringRoutines, only the members CydeBex calls.
using System.Text.RegularExpressions;

namespace Jaldavik.Net
{
	public static class StringRoutines
	{
		/// <summary>
		/// Takes the build folders off a program folder: "...\bin\Debug" or "...\bin\Release", with
		/// the framework folder below it if there is one, with either separator.
		/// </summary>
		public static string StripDebugDirectories (string path)
		{
			return Regex.Replace (path, @"[\\/]bin[\\/](Debug|Release)([\\/][^\\/]+)?[\\/]?$", "", RegexOptions.IgnoreCase);
		}
	}
}
