// Stand-in for the maker's library jaldavik.net.dll: AboutWindow, only the members CydeBex calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jaldavik.Net
{
	/// <summary>
	/// Shows the product data it is handed, with a button that closes it.
	/// </summary>
	public class AboutWindow : Form
	{
		public string modules;
		public string thirdParty;
		public string manuURL;
		public string distiURL;

		private string product;
		private string version;
		private string copyright;
		private Label labelInfo;

		public AboutWindow (JaldavikLicense.JaldavikPID pid, string product, string version, string copyright)
		{
			this.product	= product;
			this.version	= version;
			this.copyright	= copyright;

			Text			= product;
			ClientSize		= new Size (420, 200);
			FormBorderStyle	= FormBorderStyle.FixedDialog;
			StartPosition	= FormStartPosition.CenterParent;
			MaximizeBox		= false;
			MinimizeBox		= false;

			labelInfo		= new Label { Location = new Point (12, 12), Size = new Size (396, 140), Name = "labelInfo" };
			Button buttonOK	= new Button { Text = "OK", Location = new Point (320, 162), Size = new Size (88, 26) };
			buttonOK.Click	+= (sender, e) => Close ();
			Controls.Add (labelInfo);
			Controls.Add (buttonOK);
			AcceptButton	= buttonOK;
		}

		public void Show (IntPtr owner)
		{
			labelInfo.Text	= product + "  " + version + "\n" + copyright + "\n\n"
							+ "Modules: " + modules + "\n"
							+ "Third party: " + thirdParty + "\n\n"
							+ manuURL + (String.IsNullOrEmpty (distiURL) ? "" : "\n" + distiURL);
			Show (Control.FromHandle (owner));
		}
	}
}
