using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Jaldavik.Net;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace CydeBex.Tests
{
	// Builds MainForm behind the licence check, as its constructor does up to CheckLicense.
	static class FormHelper
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		public static MainForm Build (string language = "de")
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey (@"SOFTWARE\Jaldavik Software\CydeBex\Config");
			key.SetValue ("AppLanguage", language);
			MainForm form = (MainForm) FormatterServices.GetUninitializedObject (typeof (MainForm));
			typeof (LocalizedForm).GetConstructor (Type.EmptyTypes).Invoke (form, null);
			MainForm.MyMainForm = form;
			Call (form, "InitializeComponent");
			Call (form, "InitMainForm");
			return form;
		}

		public static object Call (object obj, string method, params object[] args)
		{
			return obj.GetType ().GetMethod (method, Any).Invoke (obj, args);
		}

		public static T Get<T> (object obj, string field)
		{
			return (T) obj.GetType ().GetField (field, Any).GetValue (obj);
		}

		// Runs the UI thread until done() holds or the time is up; true when done() held.
		public static bool Pump (Func<bool> done, int milliseconds = 20000)
		{
			DateTime end = DateTime.Now.AddMilliseconds (milliseconds);
			while (!done () && DateTime.Now < end)
			{
				Application.DoEvents ();
				Thread.Sleep (10);
			}
			return done ();
		}

		// Clicks the button with the given text on the first open form of type T once it shows,
		// from a timer on the UI thread, so it also reaches a modal box.
		public static void AnswerWhenShown<T> (string buttonText, Action<T> inspect = null) where T : Form
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += (sender, e) =>
			{
				T box = Application.OpenForms.OfType<T> ().FirstOrDefault (f => f.Visible);
				if (box == null)
				{
					return;
				}
				timer.Stop ();
				if (inspect != null)
				{
					inspect (box);
				}
				Button button = Controls (box).OfType<Button> ().First (b => b.Text == buttonText);
				button.PerformClick ();
			};
			timer.Start ();
		}

		public static System.Collections.Generic.IEnumerable<Control> Controls (Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control child in Controls (c))
				{
					yield return child;
				}
			}
		}
	}
}
