/*
 * Checks saving and loading of copy profiles, the list of recently used ones and the editing of
 * MainForm's lists. Profiles pass through the Save and Load buttons, with FormHelper.Answer typing
 * the path into the file dialog; SaveProfile writes small ones straight through a CopyCtl. The
 * recent list lives in the registry, so a form built with freshRegistry false sees what an earlier
 * one stored.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace CydeBex.Tests
{
	public class ProfileTests
	{
		static string[] Dirs (MainForm form)
		{
			return form.Directories.Select (d => d.Source + ">" + d.Dest).ToArray ();
		}

		static string SaveProfile (string dir, string source)
		{
			// Each call writes <source>.wcp in dir with one pair, source to "dest", without the
			// form.
			string path = Path.Combine (dir, source + ".wcp");
			CopyCtl ctl = new CopyCtl ();
			ctl.Directories.Add (new Directory (source, "dest"));
			ctl.SaveToFile (path);
			return path;
		}

		[Fact]
		public void SaveAndLoadThroughTheButtonsKeepEveryPartOfTheProfile ()
		{
			string path = Path.Combine (FormHelper.TempDir (), "profile.wcp");
			MainForm form = FormHelper.Build ();
			form.Directories = new List<Directory> { new Directory ("S1", "D1"), new Directory ("S2", "D2") };
			form.IncludeFiles = new List<string> { "*.txt", "a?.doc" };
			form.ExcludeFiles = new List<string> { "*.tmp", "~*" };
			form.ExcludeDirectories = new List<string> { "X1", "X2" };
			form.ReplaceItems = new NameValueCollection { { "%A%", "a" }, { "%B%", "b" } };
			form.DestMissing = form.NewerOrDestMissing = true;
			// Every setting gets a value unlike its default, so a part the file failed to carry
			// would show.
			form.CopySubdirectories = form.IncludeAllFiles = form.ExcludeNoFiles = form.ExcludeNoDirectories = false;

			FormHelper.Answer (() => FormHelper.Click (form, "buttonSaveProfile"), path);
			form.Dispose ();
			Assert.True (File.Exists (path));
			RegistryKey lastUsed = Registry.CurrentUser.OpenSubKey (@"SOFTWARE\Jaldavik Software\CydeBex\LastUsed");
			Assert.Equal (path, lastUsed.GetValue ("Profile"));

			// The new form lists the profile first in the recent box yet starts with no pairs, so
			// what follows can only come from the file.
			form = FormHelper.Build (freshRegistry: false);
			Assert.Equal (path, FormHelper.Get<ComboBox> (form, "comboLastUsedProfiles").Items[0]);
			Assert.Empty (form.Directories);
			FormHelper.Answer (() => FormHelper.Click (form, "buttonLoadProfile"), path);

			Assert.Equal (new[] { "S1>D1", "S2>D2" }, Dirs (form));
			Assert.Equal (new[] { "*.txt", "a?.doc" }, form.IncludeFiles);
			Assert.Equal (new[] { "*.tmp", "~*" }, form.ExcludeFiles);
			Assert.Equal (new[] { "X1", "X2" }, form.ExcludeDirectories);
			Assert.Equal (new[] { "%A%", "%B%" }, form.ReplaceItems.AllKeys);
			Assert.Equal ("b", form.ReplaceItems["%B%"]);
			Assert.False (FormHelper.Get<DataGridView> (form, "dataGridReplacings").Rows[1].Cells[0].Selected);
			Assert.True (form.DestMissing && form.NewerOrDestMissing);
			Assert.False (form.CopySubdirectories || form.IncludeAllFiles || form.ExcludeNoFiles || form.ExcludeNoDirectories);
			form.Dispose ();
		}

		[Fact]
		public void SectionsMissingFromTheFileGetTheDefaultsAndIncompleteReplacementsAreSkipped ()
		{
			string path = Path.Combine (FormHelper.TempDir (), "short.wcp");
			File.WriteAllText (path, "<cydeBex><conditions><destMissing>1</destMissing></conditions>"
				+ "<replacings><item><replace>x</replace></item><item><replace>y</replace><by>z</by></item></replacings></cydeBex>");
			MainForm form = FormHelper.Build ();
			form.Directories = new List<Directory> { new Directory ("old", "old") };
			form.ExcludeFiles = new List<string> { "*.tmp" };
			form.NewerOrDestMissing = true;
			form.CopySubdirectories = form.ExcludeNoFiles = false;

			FormHelper.Answer (() => FormHelper.Click (form, "buttonLoadProfile"), path);

			// Missing sections reset to defaults instead of keeping the form's values: the lists
			// empty, NewerOrDestMissing false, the four switches true; the item with no by is
			// skipped, leaving only y.
			Assert.Empty (form.Directories);
			Assert.Empty (form.ExcludeFiles);
			Assert.Equal (new[] { "y" }, form.ReplaceItems.AllKeys);
			Assert.True (form.DestMissing);
			Assert.False (form.NewerOrDestMissing);
			Assert.True (form.CopySubdirectories && form.IncludeAllFiles && form.ExcludeNoFiles && form.ExcludeNoDirectories);
			form.Dispose ();
		}

		[Fact]
		public void FileWithAnotherRootShowsOneErrorAndKeepsTheForm ()
		{
			string path = Path.Combine (FormHelper.TempDir (), "other.wcp");
			File.WriteAllText (path, "<other><directories/></other>");
			MainForm form = FormHelper.Build ();
			form.Directories = new List<Directory> { new Directory ("keep", "this") };
			form.DestMissing = true;

			List<string> boxes = FormHelper.Answer (() => FormHelper.Click (form, "buttonLoadProfile"), path);

			// Two windows appear, the file dialog and one error box whose title starts with the
			// program's name; the form and the recent list stay unchanged.
			Assert.Equal (2, boxes.Count);
			Assert.StartsWith ("CydeBex", boxes[1]);
			Assert.Equal (new[] { "keep>this" }, Dirs (form));
			Assert.True (form.DestMissing);
			Assert.Empty (FormHelper.Get<ComboBox> (form, "comboLastUsedProfiles").Items);
			form.Dispose ();
		}

		[Fact]
		public void RecentListKeepsTenNewestFirstLoadsTheChosenOneAndDropsGoneFiles ()
		{
			string dir = FormHelper.TempDir ();
			MainForm form = FormHelper.Build ();
			// Eleven profiles S0 to S10 are loaded in turn; the list keeps the ten newest, newest
			// first, so S0 drops out.
			for (int i = 0; i < 11; i++)
			{
				FormHelper.Answer (() => FormHelper.Click (form, "buttonLoadProfile"), SaveProfile (dir, "S" + i));
			}
			ComboBox combo = FormHelper.Get<ComboBox> (form, "comboLastUsedProfiles");
			Assert.Equal (Enumerable.Range (1, 10).Reverse ().Select (i => Path.Combine (dir, "S" + i + ".wcp")), combo.Items.Cast<string> ());

			// Index 3 is S7 (S10, S9, S8, S7); choosing it loads that profile at once.
			combo.SelectedIndex = 3;
			Assert.Equal (new[] { "S7>dest" }, Dirs (form));
			form.Dispose ();

			// Choosing S7 moved it to the top; the next form drops the deleted S10, leaving nine
			// entries.
			File.Delete (Path.Combine (dir, "S10.wcp"));
			form = FormHelper.Build (freshRegistry: false);
			combo = FormHelper.Get<ComboBox> (form, "comboLastUsedProfiles");
			Assert.Equal (new[] { "S7", "S9", "S8", "S6", "S5", "S4", "S3", "S2", "S1" }, combo.Items.Cast<string> ().Select (Path.GetFileNameWithoutExtension));
			form.Dispose ();
		}

		[Fact]
		public void RowButtonsMoveCopyAndDeleteTheSelectedRowAndBoxesHideTheirLists ()
		{
			MainForm form = FormHelper.Build ();
			form.Directories = new List<Directory> { new Directory ("a", "A"), new Directory ("b", "B"), new Directory ("c", "C") };
			FormHelper.SelectRow (form, "dataGridDirectories", 1);

			// Row 1 (b) is current: Up moves it to the top and disables Up, two Downs take it to
			// the bottom and disable Down, Dup adds a copy of it, and Del removes row 0.
			FormHelper.Click (form, "buttonDirUp");
			Assert.Equal (new[] { "b>B", "a>A", "c>C" }, Dirs (form));
			Assert.False (FormHelper.Get<Button> (form, "buttonDirUp").Enabled);
			FormHelper.Click (form, "buttonDirDown");
			FormHelper.Click (form, "buttonDirDown");
			Assert.Equal (new[] { "a>A", "c>C", "b>B" }, Dirs (form));
			Assert.False (FormHelper.Get<Button> (form, "buttonDirDown").Enabled);
			FormHelper.Click (form, "buttonDirDup");
			Assert.Equal (new[] { "a>A", "c>C", "b>B", "b>B" }, Dirs (form));
			FormHelper.SelectRow (form, "dataGridDirectories", 0);
			FormHelper.Click (form, "buttonDirDel");
			Assert.Equal (new[] { "c>C", "b>B", "b>B" }, Dirs (form));

			// ExcludeNoFiles starts true and hides the exclude grid; turning the switches off
			// shows the include grid and the excluded-directory button.
			Assert.False (FormHelper.Get<DataGridView> (form, "dataGridExcludeFiles").Visible);
			form.ExcludeNoFiles = false;
			form.IncludeAllFiles = false;
			form.ExcludeNoDirectories = false;
			Assert.True (FormHelper.Get<DataGridView> (form, "dataGridIncludeFiles").Visible);
			Assert.True (FormHelper.Get<Button> (form, "buttonDeleteExcludedDirectory").Visible);
			form.ExcludeFiles = new List<string> { "x", "y" };
			FormHelper.SelectRow (form, "dataGridExcludeFiles", 0);
			FormHelper.Click (form, "buttonDeleteExcludedFile");
			Assert.Equal (new[] { "y" }, form.ExcludeFiles);
			form.Dispose ();
		}
	}
}
