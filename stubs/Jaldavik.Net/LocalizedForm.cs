// Stand-in for the maker's library jaldavik.net.dll: LocalizedForm, only the members CydeBex calls.
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Jaldavik.Net
{
	/// <summary>
	/// Form whose localized texts (the ".Text" entries of its resources) are applied again when
	/// Culture is set, and the form repainted.
	/// </summary>
	public class LocalizedForm : Form
	{
		private CultureInfo culture = CultureInfo.CurrentUICulture;

		public CultureInfo Culture
		{
			get { return culture; }
			set
			{
				culture = value;
				ApplyResourcesToControls (Controls, new ComponentResourceManager (GetType ()));
				// Repaints once the caller has also set its own texts, such as grid headers.
				if (IsHandleCreated)
				{
					BeginInvoke (new MethodInvoker (() => Invalidate (true)));
				}
			}
		}

		public void ApplyResourcesToMenuItems (ToolStripItemCollection items)
		{
			ApplyResourcesToMenuItems (items, new ComponentResourceManager (GetType ()));
		}

		private void ApplyResourcesToMenuItems (ToolStripItemCollection items, ComponentResourceManager resources)
		{
			foreach (ToolStripItem item in items)
			{
				ApplyText (resources, item.Name, text => item.Text = text);
				if (item is ToolStripMenuItem)
				{
					ApplyResourcesToMenuItems (((ToolStripMenuItem) item).DropDownItems, resources);
				}
			}
		}

		private void ApplyResourcesToControls (Control.ControlCollection controls, ComponentResourceManager resources)
		{
			foreach (Control control in controls)
			{
				ApplyText (resources, control.Name, text => control.Text = text);
				ApplyResourcesToControls (control.Controls, resources);
			}
		}

		private void ApplyText (ComponentResourceManager resources, string name, System.Action<string> apply)
		{
			string text = resources.GetString (name + ".Text", culture);
			if (text != null)
			{
				apply (text);
			}
		}
	}
}
