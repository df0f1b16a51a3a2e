/*
 * Runs whole copies through MainForm's Start button on real temporary folders and checks the
 * copied files, the German statistics text, the progress bar and the labels. A click starts the
 * copy on CopyCtl's CopyThread; the test then pumps messages until that thread has ended, while
 * FormHelper.Answer closes the statistics window and any question box. The wildcard test reaches
 * CopyCtl's matcher by reflection without a form.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CydeBex.Tests
{
	public class CopyTests
	{
		/// <summary>
		/// Fixing the last-write time at 1 January of the given year makes which of two files
		/// counts as newer depend only on these years.
		/// </summary>
		static void Write (string path, string text, int year = 2024)
		{
			System.IO.Directory.CreateDirectory (Path.GetDirectoryName (path));
			File.WriteAllText (path, text);
			File.SetLastWriteTime (path, new System.DateTime (year, 1, 1));
		}

		static Thread CopyThread (MainForm form)
		{
			return FormHelper.Get<Thread> (FormHelper.Get<CopyCtl> (form, "CopyCtl"), "CopyThread");
		}

		// Clicks Start and closes the statistics window when it shows; gives its texts.
		static string RunCopy (MainForm form)
		{
			// Answer only catches modal windows, so the single entry expected is the statistics
			// window; Pump gives false if the thread is still alive after 20 seconds.
			List<string> windows = FormHelper.Answer (() =>
			{
				FormHelper.Click (form, "buttonStartStop");
				Assert.True (FormHelper.Pump (() => !CopyThread (form).IsAlive));
			});
			return Assert.Single (windows);
		}

		static string[] Files (string dir)
		{
			// Substring cuts dir and the separator, e.g. dir\sub\d.txt becomes sub\d.txt; sorting
			// keeps the asserts independent of listing order.
			return System.IO.Directory.GetFiles (dir, "*", SearchOption.AllDirectories).Select (f => f.Substring (dir.Length + 1)).OrderBy (f => f).ToArray ();
		}

		[Fact]
		public void StartCopiesWhatTheRulesAllowAndShowsTheStatistics ()
		{
			string root = FormHelper.TempDir ();
			Write (Path.Combine (root, "src1", "a.txt"), "a");
			Write (Path.Combine (root, "src1", "b.doc"), "b");
			Write (Path.Combine (root, "src1", "c.tmp"), "c");
			Write (Path.Combine (root, "src1", "sub", "d.txt"), "d");
			Write (Path.Combine (root, "src1", "skip", "e.txt"), "e");
			Write (Path.Combine (root, "src1", "$RECYCLE.BIN", "f.txt"), "f");
			Write (Path.Combine (root, "src2", "older.txt"), "new source");
			Write (Path.Combine (root, "src2", "newer.txt"), "old source", 2020);
			Write (Path.Combine (root, "dst2", "older.txt"), "old target", 2020);
			Write (Path.Combine (root, "dst2", "newer.txt"), "new target");
			MainForm form = FormHelper.Build ();
			// %R% is a replacement key that ReplaceItems maps to the temp root; the excluded
			// folder is written with the same key.
			form.Directories = new List<Directory> { new Directory ("%R%/src1", "%R%/dst1"), new Directory ("%R%/src2", "%R%/dst2") };
			form.ReplaceItems = new NameValueCollection { { "%R%", root } };
			form.IncludeAllFiles = form.ExcludeNoFiles = form.ExcludeNoDirectories = false;
			form.IncludeFiles = new List<string> { "*.txt", "?.tmp" };
			form.ExcludeFiles = new List<string> { "c*" };
			form.ExcludeDirectories = new List<string> { "%R%/src1/skip" };
			form.NewerOrDestMissing = true;

			string statistics = RunCopy (form);

			// dst1 gets only a.txt and sub\d.txt: b.doc matches no include pattern, c.tmp is
			// included by ?.tmp but excluded by c*, and skip and $RECYCLE.BIN are not entered.
			Assert.Equal (new[] { "a.txt", Path.Combine ("sub", "d.txt") }, Files (Path.Combine (root, "dst1")));
			// Source older.txt (2024) is newer than its 2020 target and replaces it; source
			// newer.txt (2020) is older than its 2024 target and is left out.
			Assert.Equal ("new source", File.ReadAllText (Path.Combine (root, "dst2", "older.txt")));
			Assert.Equal ("new target", File.ReadAllText (Path.Combine (root, "dst2", "newer.txt")));
			// Three files are copied, a.txt, d.txt and older.txt, giving 12 bytes (1 + 1 + 10);
			// six are found since e.txt and f.txt lie in skipped folders.
			foreach (string line in new[] { "Gefundene Verzeichnisse: 3", "Gefundene Dateien: 6", "Bearbeitete Dateien: 6", "Kopierte Bytes: 12",
				"Kopierte Dateien (3)", "Nicht kopiert, weil nicht eingeschlossen (1)", "Nicht kopiert, weil ausgeschlossen (1)",
				"Nicht kopiert, weil im Ziel vorhanden und nicht neuer (1)", "Angelegte Verzeichnisse (2)", "Nicht angelegt, weil vorhanden (1)",
				"Nicht kopiert, weil ausgeschlossen (Verzeichnisse) (1)", "Nicht kopiert, weil Systemverzeichnis (1)" })
			{
				Assert.Contains (line, statistics);
			}
			Assert.DoesNotContain ("Fehler", statistics);
			// The bracket keeps this from matching the heading for existing and not newer files,
			// which does appear.
			Assert.DoesNotContain ("weil im Ziel vorhanden (", statistics);
			ProgressBar bar = FormHelper.Get<ProgressBar> (form, "progressBar");
			Assert.Equal (6, bar.Maximum);
			Assert.Equal (6, bar.Value);
			Assert.Equal ("Kopiervorgang beendet.", FormHelper.Get<Label> (form, "labelProgressBarCopy").Text);
			Assert.Equal ("Start", FormHelper.Get<Button> (form, "buttonStartStop").Text);
			form.Dispose ();
		}

		[Fact]
		public void DestMissingSkipsEveryExistingTargetWithoutSubfoldersOnlyTheTopFolderIsCopiedAndAMissingSourceOrATargetThatCannotBeCreatedIsLogged ()
		{
			string root = FormHelper.TempDir ();
			Write (Path.Combine (root, "src", "old.txt"), "source");
			Write (Path.Combine (root, "src", "new.txt"), "source");
			Write (Path.Combine (root, "src", "sub", "x.txt"), "source");
			Write (Path.Combine (root, "dst", "old.txt"), "target", 2020);
			MainForm form = FormHelper.Build ();
			// The third target lies below old.txt, which is a file, so that folder cannot be
			// created.
			form.Directories = new List<Directory> { new Directory (Path.Combine (root, "src"), Path.Combine (root, "dst")),
				new Directory (Path.Combine (root, "missing"), Path.Combine (root, "dst2")),
				new Directory (Path.Combine (root, "src"), Path.Combine (root, "dst", "old.txt", "sub")) };
			form.DestMissing = true;
			form.CopySubdirectories = false;

			string statistics = RunCopy (form);

			// old.txt keeps the target text although the source is newer, because DestMissing
			// skips every existing target.
			Assert.Equal (new[] { "new.txt", "old.txt" }, Files (Path.Combine (root, "dst")));
			Assert.Equal ("target", File.ReadAllText (Path.Combine (root, "dst", "old.txt")));
			Assert.Contains ("Nicht kopiert, weil im Ziel vorhanden (1)", statistics);
			// Four files are found, old.txt and new.txt for each pair whose source exists, but
			// only the first pair's two are processed.
			Assert.Contains ("Gefundene Dateien: 4", statistics);
			Assert.Contains ("Bearbeitete Dateien: 2", statistics);
			Assert.Contains ("Fehler (3)", statistics);
			form.Dispose ();
		}

		[Fact]
		public void WildcardsMatchTheWholeNameWithoutCase ()
		{
			CopyCtl ctl = new CopyCtl ();
			System.Func<string, string, bool> matches = (name, pattern) => (bool) FormHelper.Call (ctl, "FilenameMatchesPattern", name, pattern);
			Assert.True (matches ("README", "*"));
			Assert.True (matches ("Report.TXT", "*.txt"));
			// The match covers the whole name and ignores case: a trailing .bak fails, and the dot
			// is literal, so reportXtxt fails.
			Assert.False (matches ("report.txt.bak", "*.txt"));
			Assert.False (matches ("reportXtxt", "*.txt"));
			Assert.True (matches ("a1.doc", "a?.doc"));
			Assert.False (matches ("a12.doc", "a?.doc"));
			Assert.False (matches ("a.doc", "a?.doc"));
			Assert.True (matches ("ab", "a?*b"));
			Assert.True (matches ("axyzb", "a*?b"));
			Assert.True (matches ("x.log", "**.log"));
			// Characters special in regular expressions count literally; aab 1.txt would match if
			// + and the brackets kept their regex meaning.
			Assert.True (matches ("a+b (1).txt", "a+b (1).txt"));
			Assert.False (matches ("aab 1.txt", "a+b (1).txt"));
			Assert.True (matches ("[x].log", "[x]*"));
			// An unclosed [ neither throws nor matches.
			Assert.False (matches ("a", "[a"));
		}

		[Fact]
		public void AbortAsksAndOnlyYesStopsTheCopyAndASaveMeanwhileLeavesTheCopysFiltersAlone ()
		{
			string root = FormHelper.TempDir ();
			for (int i = 0; i < 4000; i++)
			{
				File.WriteAllText (Path.Combine (root, "f" + i), "x");
			}
			MainForm form = FormHelper.Build ();
			form.Directories = new List<Directory> { new Directory (root, Path.Combine (root, "dst")) };
			form.IncludeAllFiles = false;
			form.IncludeFiles = new List<string> { "f*" };
			ProgressBar bar = FormHelper.Get<ProgressBar> (form, "progressBar");
			FormHelper.Click (form, "buttonStartStop");
			Assert.True (FormHelper.Pump (() => bar.Value > 0));
			// The running CopyCtl's IncludeFiles list is taken before a profile is saved through
			// the file dialog, and must still hold only f* afterwards.
			List<string> running = FormHelper.Get<CopyCtl> (form, "CopyCtl").IncludeFiles;
			FormHelper.Answer (() => FormHelper.Click (form, "buttonSaveProfile"), Path.Combine (root, "p.wcp"));
			Assert.Equal (new[] { "f*" }, running);

			// Abort asks first: answering No leaves the thread alive and the button still reading
			// Abbrechen; only Yes stops it.
			List<string> asked = FormHelper.Answer (() => FormHelper.Click (form, "buttonStartStop"), result: DialogResult.No);
			Assert.Single (asked);
			Assert.True (CopyThread (form).IsAlive);
			Assert.Equal ("Abbrechen", FormHelper.Get<Button> (form, "buttonStartStop").Text);

			FormHelper.Answer (() => FormHelper.Click (form, "buttonStartStop"), result: DialogResult.Yes);
			// Join waits up to five seconds; fewer than 4000 files in dst shows the copy stopped
			// early.
			Assert.True (CopyThread (form).Join (5000));
			Assert.Equal ("Kopiervorgang abgebrochen.", FormHelper.Get<Label> (form, "labelProgressBarCopy").Text);
			Assert.Equal ("Start", FormHelper.Get<Button> (form, "buttonStartStop").Text);
			Assert.True (System.IO.Directory.GetFiles (Path.Combine (root, "dst")).Length < 4000);
			form.Dispose ();
		}
	}
}
