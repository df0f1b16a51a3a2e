/*
 * Checks the language switch and the about window through MainForm's menu. Texts gathers, keyed by
 * name, the texts of controls, of menu items at every depth and of the two grids' headers, so two
 * languages can be compared key by key; two entries sharing a name make it throw.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jaldavik.Net;
using Microsoft.Win32;
using Xunit;

namespace CydeBex.Tests
{
	public class MenuTests
	{
		static IEnumerable<ToolStripItem> MenuItems (ToolStripItemCollection items)
		{
			// Each item is cast to ToolStripMenuItem to reach its drop-down, so the menu may hold
			// no other kind of item.
			return items.Cast<ToolStripItem> ().SelectMany (i => new[] { i }.Concat (MenuItems (((ToolStripMenuItem) i).DropDownItems)));
		}

		// Every text of the window: controls, menu items and the visible grid headers.
		static Dictionary<string, string> Texts (MainForm form)
		{
			Dictionary<string, string> texts = FormHelper.Controls (form).Where (c => c.Text != "" && !(c is ComboBox)).ToDictionary (c => c.Name, c => c.Text);
			foreach (ToolStripItem item in MenuItems (FormHelper.Get<MenuStrip> (form, "menuMain").Items))
			{
				texts.Add (item.Name, item.Text);
			}
			foreach (string grid in new[] { "dataGridDirectories", "dataGridReplacings" })
			{
				foreach (DataGridViewColumn column in FormHelper.Get<DataGridView> (form, grid).Columns)
				{
					texts.Add (column.Name, column.HeaderText);
				}
			}
			return texts;
		}

		static void ClickMenu (MainForm form, string item)
		{
			FormHelper.Get<ToolStripMenuItem> (form, item).PerformClick ();
		}

		[Fact]
		public void EnglishChangesEveryTextIsKeptForTheNextStartAndGermanComesBack ()
		{
			MainForm form = FormHelper.Build ();
			Dictionary<string, string> german = Texts (form);
			ClickMenu (form, "menuAppLanguageEnglish");
			Dictionary<string, string> english = Texts (form);

			// Both languages give the same names, and every text changes except buttonStartStop,
			// which the check leaves out.
			Assert.Equal (german.Keys, english.Keys);
			Assert.DoesNotContain (german.Keys, name => name != "buttonStartStop" && german[name] == english[name]);
			Assert.Equal ("Source folder", english["source"]);
			Assert.Equal ("Load profile", MainForm.rm.GetString ("TitleLoadProfile"));
			Assert.Equal ("en", Registry.CurrentUser.OpenSubKey (@"SOFTWARE\Jaldavik Software\CydeBex\Config").GetValue ("AppLanguage"));
			form.Dispose ();

			// With no language given and the registry kept, the new form starts from the stored
			// "en" and must match the English texts exactly.
			form = FormHelper.Build (null, false);
			Assert.Equal (english, Texts (form));
			ClickMenu (form, "menuAppLanguageGerman");
			Assert.Equal (german, Texts (form));
			Assert.Equal ("Abbrechen", MainForm.rm.GetString ("ButtonAbort"));
			form.Dispose ();
		}

		[Fact]
		public void AboutShowsWhatItIsHandedAndCloses ()
		{
			MainForm form = FormHelper.Build ();
			ClickMenu (form, "menuInfo");
			// Found right after the click, so the window is shown without blocking.
			AboutWindow about = Application.OpenForms.OfType<AboutWindow> ().Single ();
			string text = string.Join ("\n", FormHelper.Controls (about).Select (c => c.Text));
			foreach (string part in new[] { "CydeBex  1.0.0", "Copyright © 2026 Jaldavik Software", "jaldavik.net.dll,jaldavik32.dll", "inno", "www.jaldavik.example" })
			{
				Assert.Contains (part, text);
			}
			FormHelper.Controls (about).OfType<Button> ().Single ().PerformClick ();
			Assert.Empty (Application.OpenForms.OfType<AboutWindow> ());
			form.Dispose ();
		}
	}
}
