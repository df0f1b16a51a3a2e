// Stand-in for the maker's library jaldavik.net.dll: JaldavikLicense, only the members CydeBex calls.
// It has no licence server and no keys: the activation always refuses.
using System;

namespace Jaldavik.Net
{
	public class JaldavikLicense
	{
		public enum JaldavikPID
		{
			CydeBex
		}

		public enum LicenseType
		{
			LicTypeNone,
			LicTypeCommercial,
			LicTypeTrial
		}

		[Flags]
		public enum ActivationFlags
		{
			ShowTryOutButton = 1
		}

		public static LicenseType ActivationWindow (JaldavikPID pid, string appName, string appVersion, IntPtr owner, ActivationFlags flags)
		{
			Console.Error.WriteLine (appName + " " + appVersion + ": no licence, the activation was refused.");
			return LicenseType.LicTypeNone;
		}
	}
}
