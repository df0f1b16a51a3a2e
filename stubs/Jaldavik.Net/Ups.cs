// Stand-in for the maker's library jaldavik.net.dll: Ups, only the members CydeBex calls.
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Jaldavik.Net
{
	/// <summary>
	/// Product data read from the attributes of the calling program's assembly.
	/// </summary>
	public static class Ups
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		public static string GetAssemblyProductName ()
		{
			return Assembly.GetCallingAssembly ().GetCustomAttribute<AssemblyProductAttribute> ().Product;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public static string GetAssemblyVersion ()
		{
			return Assembly.GetCallingAssembly ().GetName ().Version.ToString (3);
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public static string GetAssemblyCopyright ()
		{
			return Assembly.GetCallingAssembly ().GetCustomAttribute<AssemblyCopyrightAttribute> ().Copyright;
		}
	}
}
