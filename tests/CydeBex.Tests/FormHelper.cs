/*
 * Lets tests build and drive MainForm as a user would, reaching its fields and methods by
 * reflection whatever their access. The form is made without its own constructor, set up from
 * settings under HKEY_CURRENT_USER and shown; clicks then run on the test thread, and modal
 * windows they open are answered by a timer whose ticks run inside the modal loop. All tests share
 * that registry key and MainForm.MyMainForm, so the assembly attribute runs them one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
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

		/// <summary>
		/// freshRegistry false keeps profiles, the recent list and the language from an earlier
		/// form; a null language leaves the stored one.
		/// </summary>
		public static MainForm Build (string language = "de", bool freshRegistry = true)
		{
			if (freshRegistry)
			{
				Registry.CurrentUser.DeleteSubKeyTree (@"SOFTWARE\Jaldavik Software\CydeBex", false);
			}
			if (language != null)
			{
				Registry.CurrentUser.CreateSubKey (@"SOFTWARE\Jaldavik Software\CydeBex\Config").SetValue ("AppLanguage", language);
			}
			// No constructor runs here, so MainForm's own one never does; LocalizedForm's
			// parameterless constructor is then run on this object so the base part is set up.
			MainForm form = (MainForm) FormatterServices.GetUninitializedObject (typeof (MainForm));
			typeof (LocalizedForm).GetConstructor (Type.EmptyTypes).Invoke (form, null);
			MainForm.MyMainForm = form;
			Call (form, "InitializeComponent");
			Call (form, "InitMainForm");
			// PerformClick does nothing on a button that cannot be selected, and a hidden one
			// cannot, so Click needs the form shown.
			form.Show ();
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
			// DoEvents runs queued messages, timer ticks and invokes from other threads; done is
			// checked once more at the end.
			DateTime end = DateTime.Now.AddMilliseconds (milliseconds);
			while (!done () && DateTime.Now < end)
			{
				Application.DoEvents ();
				Thread.Sleep (10);
			}
			return done ();
		}

		// Runs act while every modal window that shows is answered: a file dialog gets path and
		// its Open or Save button, any other window closes with result. Gives the title and the
		// texts of each window answered.
		public static List<string> Answer (Action act, string path = null, DialogResult result = DialogResult.OK)
		{
			List<string> answered = new List<string> ();
			HashSet<Form> seen = new HashSet<Form> ();
			// A Forms timer ticks on this thread, so it answers only while a message loop runs,
			// such as a ShowDialog started by act, or Pump.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += (sender, e) =>
			{
				// seen keeps a window from being answered again on a later tick before it has
				// closed.
				foreach (Form box in Application.OpenForms.Cast<Form> ().Where (f => f.Visible && f.Modal && seen.Add (f)).ToList ())
				{
					answered.Add (box.Text + "\n" + String.Join ("\n", Controls (box).Select (c => c.Text)));
					ComboBox fileName = Controls (box).OfType<ComboBox> ().FirstOrDefault (c => c.DropDownStyle == ComboBoxStyle.DropDown);
					if (fileName != null)
					{
						fileName.Text = path;
						box.BeginInvoke (new Action (Controls (box).OfType<Button> ().First (b => b.Text == "Open" || b.Text == "Save").PerformClick));
					}
					else
					{
						// Setting DialogResult on a modal form closes it and makes ShowDialog
						// return that value.
						box.BeginInvoke (new Action (() => box.DialogResult = result));
					}
				}
			};
			timer.Start ();
			try
			{
				act ();
			}
			finally
			{
				timer.Dispose ();
			}
			return answered;
		}

		public static void Click (MainForm form, string button)
		{
			Get<Button> (form, button).PerformClick ();
		}

		public static void SelectRow (MainForm form, string grid, int row)
		{
			DataGridView dgv = Get<DataGridView> (form, grid);
			dgv.ClearSelection ();
			dgv.CurrentCell = dgv.Rows[row].Cells[0];
		}

		public static string TempDir ()
		{
			string dir = Path.Combine (Path.GetTempPath (), "cydebex-" + Guid.NewGuid ().ToString ("N"));
			System.IO.Directory.CreateDirectory (dir);
			return dir;
		}

		public static IEnumerable<Control> Controls (Control parent)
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
