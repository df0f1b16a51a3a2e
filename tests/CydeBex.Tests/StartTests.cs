/*
 * Checks what a freshly built MainForm shows: its title, German column and button texts, four
 * switches on and two off, no directories, and a licence check that returns false.
 */
using System.Windows.Forms;
using Xunit;

namespace CydeBex.Tests
{
	public class StartTests
	{
		[Fact]
		public void WindowIsBuiltBehindTheLicenceCheckWhichRefuses ()
		{
			MainForm form = FormHelper.Build ();
			Assert.Equal ("CydeBex  1.0.0", form.Text);
			Assert.Equal ("Quellverzeichnis", FormHelper.Get<DataGridView> (form, "dataGridDirectories").Columns[0].HeaderText);
			Assert.Equal ("Start", FormHelper.Get<Button> (form, "buttonStartStop").Text);
			Assert.Equal ("Laden...", FormHelper.Get<Button> (form, "buttonLoadProfile").Text);
			Assert.True (form.CopySubdirectories && form.IncludeAllFiles && form.ExcludeNoFiles && form.ExcludeNoDirectories);
			Assert.False (form.DestMissing || form.NewerOrDestMissing);
			Assert.Empty (form.Directories);
			Assert.False (form.CheckLicense ());
			form.Dispose ();
		}
	}
}
