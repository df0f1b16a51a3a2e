/*
 * Edits a copy profile in a Windows Forms window and starts the copy it describes. The profile
 * consists of source/destination directory pairs, file include and exclude patterns, excluded
 * directories, find/replace pairs and several option checkboxes. Grid-backed properties turn the
 * grid rows into lists and back again, skipping blank rows. A CopyCtl object carries the data in
 * both directions: LoadFromFile then SaveToMainForm fills the controls, and LoadFromMainForm then
 * SaveToFile or StartCopyThread takes them out. The UI language, the last profile and a
 * recent-profile list are kept under a per-user registry key. Progress setters may be called from
 * another thread and marshal onto the UI thread with Invoke.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Diagnostics;
using Jaldavik.Net;
using Microsoft.Win32;

namespace CydeBex
{
	/// <summary>
	/// The constructor runs InitializeComponent, then InitMainForm, then the license check, and
	/// that order is required: InitMainForm needs the controls, and CheckLicense needs appName and
	/// appVersion.
	/// </summary>
	public class MainForm : LocalizedForm
	{
		/// <summary>
		/// Set to the newest instance as the first step of the constructor, so code reached during
		/// initialisation can already use it.
		/// </summary>
		public static MainForm MyMainForm;
		/// <summary>
		/// Filled from assembly attributes in InitMainForm. appName is also the caption of every
		/// message box shown by the static helpers below.
		/// </summary>
		public static string appName;
		public static string appVersion;
		public static string appCopyright;
		/// <summary>
		/// Opened or created under HKEY_CURRENT_USER in InitMainForm. Config holds AppLanguage,
		/// LastUsed holds Profile, and ProfileRecentList holds one value per remembered profile
		/// path.
		/// </summary>
		public RegistryKey regKey;
		public RegistryKey regKeyConfig;
		public RegistryKey regKeyLastUsed;
		public RegistryKey regKeyRecentList;

		/// <summary>
		/// Stays null until SetAppLanguage first runs. Every GetString call in this class,
		/// including the one in SetCopyInProgress, depends on that call having happened.
		/// </summary>
		public static ResourceManager rm;

		CopyCtl CopyCtl;
		/// <summary>
		/// Decides whether the start/stop button starts a copy or aborts one. In this class it is
		/// only assigned inside SetCopyInProgress.
		/// </summary>
		bool CopyInProgress;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox cbIncludeAllFiles;
		private System.Windows.Forms.DataGridView dataGridIncludeFiles;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.CheckBox cbExcludeNoFiles;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckBox cbDestMissing;
		private System.Windows.Forms.CheckBox cbNewerOrDestMissing;
		private System.Windows.Forms.GroupBox groupBoxOptions;
		private System.Windows.Forms.CheckBox cbCopySubdirectories;
		private System.Windows.Forms.DataGridView dataGridExcludeFiles;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridView dataGridDirectories;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboLastUsedProfiles;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button buttonLoadProfile;
		private System.Windows.Forms.Button buttonSaveProfile;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.MenuStrip menuMain;
		private System.Windows.Forms.ToolStripMenuItem menuAppLanguage;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label labelProgressBarCopy;
		private System.Windows.Forms.Button buttonStartStop;
		private System.Windows.Forms.ToolStripMenuItem menuAppLanguageGerman;
		private System.Windows.Forms.ToolStripMenuItem menuAppLanguageEnglish;
		private System.Windows.Forms.ToolStripMenuItem menuManual;
		private System.Windows.Forms.ToolStripMenuItem menuInfo;
		private System.Windows.Forms.DataGridViewTextBoxColumn source;
		private System.Windows.Forms.DataGridViewTextBoxColumn dest;
		private System.Windows.Forms.Button buttonDirDup;
		private System.Windows.Forms.Button buttonDirDel;
		private System.Windows.Forms.Button buttonDirUp;
		private System.Windows.Forms.Button buttonDirDown;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.DataGridView dataGridExcludeDirectories;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private System.Windows.Forms.CheckBox cbExcludeNoDirectories;
		private System.Windows.Forms.Button buttonDeleteIncludedFile;
		private System.Windows.Forms.Button buttonDeleteExcludedFile;
		private System.Windows.Forms.Button buttonDeleteExcludedDirectory;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.DataGridView dataGridReplacings;
		private System.Windows.Forms.DataGridViewTextBoxColumn Find;
		private System.Windows.Forms.DataGridViewTextBoxColumn Replace;

		/* ***************** Member access ***************** */

		public List <Directory> Directories
		{
			get	
			{ 
				// Only rows whose source and destination cells are both non-blank are returned, in
				// grid order. For example, rows ("C:\a","D:\a") and ("C:\b","") give a single
				// Directory.
				List<Directory> list = new List<Directory>();
				foreach (DataGridViewRow row in dataGridDirectories.Rows)
				{
					if (!String.IsNullOrWhiteSpace (row.Cells[0].FormattedValue.ToString ())
					&&	!String.IsNullOrWhiteSpace (row.Cells[1].FormattedValue.ToString ()))
					{
						list.Add (new Directory ( row.Cells[0].FormattedValue.ToString ()
											,	  row.Cells[1].FormattedValue.ToString ()));
					}
				}	
				return list;
			}

			set
			{ 
				// After Clear, Rows[0] is the grid's blank new-row entry. Cloning it gives a row
				// with the right cell types but no values, and Rows.Add places each filled row
				// above it.
				dataGridDirectories.Rows.Clear ();
				foreach (Directory d in value)
				{
					DataGridViewRow newdataRow = (DataGridViewRow) dataGridDirectories.Rows[0].Clone();
					newdataRow.Cells[0].Value = d.Source;
					newdataRow.Cells[1].Value = d.Dest;
					dataGridDirectories.Rows.Add (newdataRow);
				}		
			}	
		}

		public List <string> IncludeFiles
		{
			get
			{
				// Rows whose text is blank or whitespace are skipped, so the trailing new row
				// never appears in the list.
				List<string> list = new List<string>();
				foreach (DataGridViewRow row in dataGridIncludeFiles.Rows)
				{
					if (!String.IsNullOrWhiteSpace (row.Cells[0].FormattedValue.ToString ()))
					{
						list.Add (row.Cells[0].FormattedValue.ToString ());
					}
				}	
				return list;		
			}

			// Each string becomes one single-cell row. An empty list leaves only the new row.
			set
			{ 
				dataGridIncludeFiles.Rows.Clear ();
				foreach (string s in value)
				{
					dataGridIncludeFiles.Rows.Add (new object[] {s});
				}		
			}	
		}

		/// <summary>
		/// Has the same shape as IncludeFiles, but for the exclude-files grid.
		/// </summary>
		public List <string> ExcludeFiles
		{
			get			
			{ 
				List<string> list = new List<string>();
				foreach (DataGridViewRow row in dataGridExcludeFiles.Rows)
				{
					if (!String.IsNullOrWhiteSpace (row.Cells[0].FormattedValue.ToString ()))
					{
						list.Add (row.Cells[0].FormattedValue.ToString ());
					}
				}	
				return list;		
			}

			set
			{ 
				dataGridExcludeFiles.Rows.Clear ();
				foreach (string s in value)
				{
					dataGridExcludeFiles.Rows.Add (new object[] {s});
				}		
			}	
		}

		/// <summary>
		/// Has the same shape as IncludeFiles, but for the excluded-directories grid.
		/// </summary>
		public List <string> ExcludeDirectories
		{
			get			
			{ 
				List<string> list = new List<string>();
				foreach (DataGridViewRow row in dataGridExcludeDirectories.Rows)
				{
					if (!String.IsNullOrWhiteSpace (row.Cells[0].FormattedValue.ToString ()))
					{
						list.Add (row.Cells[0].FormattedValue.ToString ());
					}
				}	
				return list;		
			}
		
			set
			{ 
				dataGridExcludeDirectories.Rows.Clear ();
				foreach (string s in value)
				{
					dataGridExcludeDirectories.Rows.Add (new object[] {s});
				}		
			}	
		}

		public NameValueCollection ReplaceItems
		{
			get			
			{ 
				NameValueCollection list = new NameValueCollection (StringComparer.Ordinal);
				foreach (DataGridViewRow row in dataGridReplacings.Rows)
				{
					if (!String.IsNullOrWhiteSpace (row.Cells[0].FormattedValue.ToString ())
					&&	!String.IsNullOrWhiteSpace (row.Cells[1].FormattedValue.ToString ()))
					{
						string name			= row.Cells[0].FormattedValue.ToString ();
						string replaceBy	= row.Cells[1].FormattedValue.ToString ();
						// Keys are compared by case, as string.Replace does, so rows (x,1) and
						// (X,2) stay two keys. Add on an existing key appends.
						list.Add (name, replaceBy);
					}
				}	
				return list;
			}

			set
			{ 
				dataGridReplacings.Rows.Clear ();
				// NameValueCollection joins the values of a repeated key with commas. Rows
				// ("a","1") and ("a","2") therefore come back as a single row "a" → "1,2".
				foreach (string name in value.AllKeys)
				{
					DataGridViewRow newdataRow = (DataGridViewRow) dataGridReplacings.Rows[0].Clone();
					newdataRow.Cells[0].Value = name;
					newdataRow.Cells[1].Value = value[name];
					dataGridReplacings.Rows.Add (newdataRow);
				}		
				// Leaves the refilled grid with no selected cell.
				dataGridReplacings.ClearSelection ();
			}	
		}

		public bool DestMissing
		{
			get	{ return cbDestMissing.Checked; }
			set { cbDestMissing.Checked = value;}
		}

		public bool NewerOrDestMissing
		{
			get	{ return cbNewerOrDestMissing.Checked; }
			set { cbNewerOrDestMissing.Checked = value;}
		}

		public bool CopySubdirectories
		{
			get	{ return cbCopySubdirectories.Checked; }
			set { cbCopySubdirectories.Checked = value;}
		}

		/// <summary>
		/// Setting IncludeAllFiles, ExcludeNoFiles or ExcludeNoDirectories to a different value
		/// raises CheckedChanged. Once InitMainForm has attached its handlers, that reruns
		/// EnableDisable.
		/// </summary>
		public bool IncludeAllFiles
		{
			get	{ return cbIncludeAllFiles.Checked; }
			set { cbIncludeAllFiles.Checked = value;}
		}

		public bool ExcludeNoFiles
		{
			get	{ return cbExcludeNoFiles.Checked; }
			set { cbExcludeNoFiles.Checked = value;}
		}

		public bool ExcludeNoDirectories
		{
			get	{ return cbExcludeNoDirectories.Checked; }
			set { cbExcludeNoDirectories.Checked = value;}
		}


		/* ***************** Initialise MainForm ***************** */
		public MainForm()
		{
			MyMainForm = this;
			InitializeComponent();
			InitMainForm();
			// Reading Handle inside CheckLicense creates the window handle before the form is
			// shown. Any result other than a commercial or trial license ends the process with
			// exit code 1.
			if (!CheckLicense()) Environment.Exit (1);
		}
		

		private void InitMainForm()
		{ 
			ShowInTaskbar		= true;
			appName 			= Ups.GetAssemblyProductName();
			appVersion 			= Ups.GetAssemblyVersion();
			appCopyright		= Ups.GetAssemblyCopyright();
			Text				= appName + "  " + appVersion;

			// CreateSubKey opens the key if it exists and creates it otherwise, so the first run
			// and later runs take the same path.
			regKey				= Registry.CurrentUser.CreateSubKey (@"SOFTWARE\Jaldavik Software\CydeBex");
			regKeyConfig		= regKey.CreateSubKey ("Config");
			regKeyLastUsed		= regKey.CreateSubKey ("LastUsed");
			regKeyRecentList	= regKey.CreateSubKey ("ProfileRecentList");
			// Pruning happens before the combo is filled, so it lists only profile files that
			// still exist.
			DeleteNonExistingFilesFromProfilesRecentList ();
			RegistryRoutines.FillComboWithRegistryValues (comboLastUsedProfiles, regKeyRecentList, true);

			AddMenuItemClickHandlers (menuMain.Items);

			// Falls back to "de" when nothing is stored. SetAppLanguage writes the value back and
			// creates rm, which must exist before SetCopyInProgress below.
			string language			= RegistryRoutines.ReadStringFromRegistry (regKeyConfig, "AppLanguage", "de");
			SetAppLanguage (language);
	
			// Pushes the state of a fresh CopyCtl into the controls, so the form starts from
			// whatever defaults CopyCtl holds.
			CopyCtl				= new CopyCtl ();
			CopyCtl.SaveToMainForm (this);

			SetCopyInProgress (false);
			// Needs each grid to have a row 0; the new-row entry supplies it even when a grid is
			// empty.
			SelectFirstCellInAllGrids ();
			EnableDisable ();
			SizeControls ();

			comboLastUsedProfiles.Focus ();

			// Handlers are attached only after setup, so the changes made above do not fire
			// EnableDisable or SizeControls; each is called once explicitly instead.
			this.cbIncludeAllFiles.CheckedChanged		+= new EventHandler (EnableDisableHandler);
			this.cbExcludeNoFiles.CheckedChanged		+= new EventHandler (EnableDisableHandler);
			this.cbExcludeNoDirectories.CheckedChanged	+= new EventHandler (EnableDisableHandler);
			this.dataGridDirectories.SelectionChanged	+= new EventHandler (EnableDisableHandler);
			this.dataGridIncludeFiles.SelectionChanged	+= new EventHandler (EnableDisableHandler);
			this.dataGridExcludeFiles.SelectionChanged	+= new EventHandler (EnableDisableHandler);
			this.dataGridExcludeDirectories.SelectionChanged += new EventHandler (EnableDisableHandler);
			SizeChanged += new EventHandler (this.MainForm_SizeChanged);
			this.FormClosing			+= new System.Windows.Forms.FormClosingEventHandler (this.MainFormClosing);
		}

		private void MainForm_SizeChanged (object sender, EventArgs e)
		{
			SizeControls();
		}

		private void EnableDisableHandler (System.Object sender, System.EventArgs e)
		{
			EnableDisable();
		}

		private void SelectFirstCellInAllGrids()
		{
			SelectFirstCell (dataGridDirectories);
			SelectFirstCell (dataGridIncludeFiles);
			SelectFirstCell (dataGridExcludeFiles);
			SelectFirstCell (dataGridExcludeDirectories);
		}

		/// <summary>
		/// Walks the menu tree recursively. Items that have children get the no-op MenuNodeClicked,
		/// leaf items get MenuItemClicked, and items that are not ToolStripMenuItem, such as
		/// separators, get nothing.
		/// </summary>
		private void AddMenuItemClickHandlers (System.Windows.Forms.ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items) 
			{
				if (item is ToolStripMenuItem) 
				{
					ToolStripMenuItem menuItem = (ToolStripMenuItem) item;
					if (menuItem.DropDownItems.Count > 0)
					{
						menuItem.Click += new System.EventHandler (MenuNodeClicked);
						AddMenuItemClickHandlers (menuItem.DropDownItems);
					}
					else
					{
						menuItem.Click += new System.EventHandler (MenuItemClicked);
					}
				}
			}
		}

		private void MenuNodeClicked(object sender, EventArgs e) 
		{
		}

		/// <summary>
		/// The item's Tag string is the action name passed to PerformAction. Items without a Tag do
		/// nothing.
		/// </summary>
		private void MenuItemClicked(object sender, EventArgs e) 
		{
			if (!(sender is ToolStripMenuItem))
			{
				return;
			}
			ToolStripMenuItem menuItem = (ToolStripMenuItem) sender;
			object tag = menuItem.Tag;
			if (tag == null)
			{
				return;
			}
			string action = tag.ToString();
			PerformAction (action);
		}


		// ***************** Perfom actions ***************** 
		public void PerformAction(string action, params string[] parameters)
		{
			// The cases match the Tag values set in InitializeComponent. Any other string falls
			// through without effect.
			switch (action)
			{
				case "AppLanguageGerman":
					SetAppLanguage ("de");
					break;
	
				case "AppLanguageEnglish":
					SetAppLanguage ("en");
					break;
	
				case "Manual":
					ShowManual ();
					break;
	
				case "About":
					this.About ();
					break;
			}
		}


		/* ***************** Set application state to: Language ***************** */
		private void SetAppLanguage(string language)
		{
			// The choice is stored first, so the next start and ShowManual see the same language.
			RegistryRoutines.WriteStringToRegistry (regKeyConfig, "AppLanguage", language);

			// Setting both cultures makes number and date formatting and resource lookup follow
			// the chosen language.
			CultureInfo newCulture 	= CultureInfo.GetCultureInfo (language);
			Thread.CurrentThread.CurrentCulture 	= newCulture;
			Thread.CurrentThread.CurrentUICulture 	= newCulture;
			Culture									= newCulture;

			// A ResourceManager resolves strings against CurrentUICulture at the moment GetString
			// is called, so later lookups follow the culture just set.
			rm						= new ResourceManager ("CydeBex.Resources.Strings", Assembly.GetExecutingAssembly());
			ApplyResourcesToMenuItems (menuMain.Items);

			// DataPropertyName is used here as a resource key, not for data binding. The source
			// column's key "DataGridColSourceDir" supplies its localized header text.
			foreach (System.Windows.Forms.DataGridViewColumn column in dataGridDirectories.Columns) 
			{
				column.HeaderText = rm.GetString (column.DataPropertyName);
			} 

			foreach (System.Windows.Forms.DataGridViewColumn column in dataGridReplacings.Columns) 
			{
				column.HeaderText = rm.GetString (column.DataPropertyName);
			} 
		}

		// ***************** EnableDisable Controls ***************** 
		private void EnableDisable()
		{
			// A checked "all" or "none" box hides the matching list and its delete button, because
			// the list has no effect then.
			dataGridIncludeFiles.Visible			= !cbIncludeAllFiles.Checked;
			buttonDeleteIncludedFile.Visible		= !cbIncludeAllFiles.Checked;
			dataGridExcludeFiles.Visible			= !cbExcludeNoFiles.Checked;
			buttonDeleteExcludedFile.Visible		= !cbExcludeNoFiles.Checked;
			dataGridExcludeDirectories.Visible		= !cbExcludeNoDirectories.Checked;
			buttonDeleteExcludedDirectory.Visible	= !cbExcludeNoDirectories.Checked;

			int selectedRow = GetSelectedRow (dataGridDirectories);
			// Rows.Count includes the trailing new row. With 3 data rows Count is 4, so Down is
			// enabled for rows 0 and 1, but not for row 2, because 2 < 2 is false.
			buttonDirDown.Enabled 	= (selectedRow >= 0 && selectedRow < (dataGridDirectories.Rows.Count - 2));
			buttonDirUp.Enabled		= (selectedRow > 0);
			buttonDirDup.Enabled	= (IsRowSelected(dataGridDirectories));
			buttonDirDel.Enabled	= (IsRowSelected(dataGridDirectories));

			buttonDeleteIncludedFile.Enabled		= (IsRowSelected(dataGridIncludeFiles));
			buttonDeleteExcludedFile.Enabled		= (IsRowSelected(dataGridExcludeFiles));
			buttonDeleteExcludedDirectory.Enabled	= (IsRowSelected(dataGridExcludeDirectories));
		}

		// ***************** SizeControls ***************** 
		private void SizeControls()
		{
			// Each control's right edge is kept 38 pixels inside the form's outer Width. With
			// Width 800 and Left 12, the control becomes 750 wide.
			int xMargin						= 38;
			dataGridDirectories.Width		= Width - dataGridDirectories.Left - xMargin;
			dataGridExcludeDirectories.Width = Width - dataGridExcludeDirectories.Left - xMargin;
			dataGridReplacings.Width		= Width - dataGridReplacings.Left - xMargin;
			progressBar.Width				= Width - progressBar.Left - xMargin;
		} 

		private void UnselectDataGrids()
		{
			dataGridDirectories.ClearSelection();
			dataGridIncludeFiles.ClearSelection();
			dataGridExcludeFiles.ClearSelection();
		}

		// ***************** MainForm handlers ***************** 
		private void MainFormClosing(object sender, System.EventArgs e)
		{
		}



		/* ***************** Load profile ***************** */
		private void LoadProfile()
		{
			OpenFileDialog dlg		= new OpenFileDialog ();
			dlg.Title				= rm.GetString ("TitleLoadProfile");
			// Pre-fills the dialog with the last profile path; the stored default is an empty
			// string.
			dlg.FileName			= RegistryRoutines.ReadStringFromRegistry (regKeyLastUsed, "Profile", "");
			dlg.Filter				= rm.GetString ("FilterProfile");
			if (dlg.ShowDialog () != DialogResult.OK)
			{
				return;
			}
			string path				= dlg.FileName.Trim();
			// If loading fails, the form, the registry and the recent list stay unchanged.
			if (!CopyCtl.LoadFromFile (path))
			{
				return;
			}
			CopyCtl.SaveToMainForm (this);
			SelectFirstCellInAllGrids();

			// Records the path as the last profile, pushes it onto the recent list and refills the
			// combo from the registry.
			RegistryRoutines.WriteStringToRegistry (regKeyLastUsed, "Profile", path);
			RegistryRoutines.PushItemToRecentList (regKeyRecentList, path, 10);
			RegistryRoutines.FillComboWithRegistryValues (comboLastUsedProfiles, regKeyRecentList, true);
			// If this changes the index, SelectedIndexChanged runs
			// comboLastUsedProfiles_SelectedIndexChanged, which loads the selected file into the
			// form again.
			comboLastUsedProfiles.SelectedIndex = 0;
			EnableDisable();
		}



		/* ***************** Save profile ***************** */
		private void SaveProfile()
		{
			SaveFileDialog dlg 		= new SaveFileDialog ();
			dlg.Title				= rm.GetString ("TitleSaveProfile");
			dlg.Filter				= rm.GetString ("FilterProfile");
			string file				= RegistryRoutines.ReadStringFromRegistry (regKeyLastUsed, "Profile", "");
			// When a last profile is stored, the dialog opens in its folder with its name
			// pre-filled.
			if (!String.IsNullOrWhiteSpace (file))
			{
				dlg.InitialDirectory= Path.GetDirectoryName (file);
				dlg.FileName		= Path.GetFileName (file);
			}
			if (dlg.ShowDialog () != DialogResult.OK)
			{
				return;
			}
			string path				= dlg.FileName.Trim();
			// The current grid and checkbox contents are pulled into CopyCtl first, so the file
			// receives what is on screen, including unsaved edits.
			CopyCtl.LoadFromMainForm (this);
			CopyCtl.SaveToFile (path);

			RegistryRoutines.WriteStringToRegistry (regKeyLastUsed, "Profile", path);
			RegistryRoutines.PushItemToRecentList (regKeyRecentList, path, 10);
			RegistryRoutines.FillComboWithRegistryValues (comboLastUsedProfiles, regKeyRecentList, true);
			comboLastUsedProfiles.SelectedIndex = 0;
		}

		/// <summary>
		/// s always passes through String.Format, so literal braces must be written as "{{" and
		/// "}}". A message containing a raw "{", such as a path, throws FormatException.
		/// </summary>
		public static void InfoBox (string s, params object[] pars)
		{
			MessageBox.Show (String.Format(s, pars), appName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		public static void ErrorBox (string s, params object[] pars)
		{
			MessageBox.Show (String.Format(s, pars), appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static DialogResult QuestBox (string s, params object[] pars)
		{
			return MessageBox.Show (String.Format(s, pars), appName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		public static DialogResult QuestBoxCancel (string s, params object[] pars)
		{
			return MessageBox.Show (String.Format(s, pars), appName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}

		private void About()
		{
			// The about window receives the product id and the version data gathered in
			// InitMainForm, and is shown owned by this window's handle.
			AboutWindow aboutWin	= new AboutWindow (
											JaldavikLicense.JaldavikPID.CydeBex, 
											appName, 
											appVersion, 
											appCopyright)
									{
										modules			= "jaldavik.net.dll,jaldavik32.dll",
										thirdParty		= "inno",
										manuURL			= "www.jaldavik.example",
										distiURL		= ""
									};
			aboutWin.Show (Handle);	
		}

		public bool CheckLicense()
		{
			JaldavikLicense.LicenseType lic = JaldavikLicense.ActivationWindow (
														JaldavikLicense.JaldavikPID.CydeBex, 
														appName, 
														appVersion, 
														Handle, 
														JaldavikLicense.ActivationFlags.ShowTryOutButton);
			// Commercial and trial licenses are both accepted. Every other license type returns
			// false, and the constructor then exits.
			switch (lic)
			{
				case JaldavikLicense.LicenseType.LicTypeCommercial:
					return true;

				case JaldavikLicense.LicenseType.LicTypeTrial:
					return true;

				default:
					return false;
			}
		}

		private void ShowManual()
		{
			// Starts from the folder of the running assembly and removes a trailing "Application"
			// folder. For example, C:\P\Application\x.exe gives C:\P\Doc.
			string path		= Assembly.GetExecutingAssembly ().Location;
			path = Path.GetDirectoryName (path);
			path = StringRoutines.StripDebugDirectories (path);
			if (Path.GetFileName (path) == "Application")
			{
				path = Path.GetDirectoryName (path);
			}
			path += "\\Doc";

			string language		= RegistryRoutines.ReadStringFromRegistry (regKeyConfig, "AppLanguage", "de");
			// "de" selects one manual file; every other stored language selects the other.
			string manual		= language == "de" ? "manual-049.pdf" : "manual-044.pdf";
			Process.Start (path + "\\" + manual);
		}


		/* ***************** Delete non existing files from profiles recent list ***************** */
		public void DeleteNonExistingFilesFromProfilesRecentList()
		{
			// GetValueNames returns an array, so deleting values inside the loop does not disturb
			// the iteration. Blank entries and entries whose file is missing are removed.
			foreach (string entryName in regKeyRecentList.GetValueNames())
			{
				string path		= RegistryRoutines.ReadStringFromRegistry (regKeyRecentList, entryName, "");
				if (String.IsNullOrWhiteSpace (path) || !File.Exists (path))
				{
					regKeyRecentList.DeleteValue (entryName);
				}
			}
		}





		/* ***************** Cross thread calls ***************** */
		public void SetCopyInProgress(bool State)
		{
			// Invoke runs the call on the UI thread and blocks the caller until it finishes, so
			// the state has been applied when this returns on any thread.
			if (InvokeRequired)
			{
				Invoke (new Action <bool> (SetCopyInProgress), new Object[] { State});
				return;	
			}

			CopyInProgress			= State;
			buttonStartStop.Text	= rm.GetString (CopyInProgress ? "ButtonAbort" : "ButtonStart");
			labelProgressBarCopy.Text = "";
			// The bar and its label are only ever made visible here. A false state leaves their
			// visibility as it was.
			if (State)
			{
				progressBar.Visible			= true;
				labelProgressBarCopy.Visible= true;
			}
		}	

		public void SetProgressBarTotal(int Value)
		{
			if (InvokeRequired)
			{
				Invoke (new Action <int> (SetProgressBarTotal), new Object[] { Value});
				return;	
			}

			progressBar.Maximum = Value;
		}	

		public void SetProgressBarValue(int Value)
		{
			if (InvokeRequired)
			{
				Invoke (new Action <int> (SetProgressBarValue), new Object[] { Value});
				return;	
			}

			// ProgressBar.Value throws when it is set above Maximum, so Maximum is raised first.
			// For example, Maximum 100 and Value 120 make Maximum 120.
			if (Value > progressBar.Maximum)
			{
				progressBar.Maximum = Value;
			}
			progressBar.Value = Value;
		}	

		public void SetProgressBarLabel(string Label)
		{
			if (InvokeRequired)
			{
				Invoke (new Action <string> (SetProgressBarLabel), new Object[] { Label});
				return;	
			}

			labelProgressBarCopy.Text = Label;
		}	

		public void UpdateProgressBar(int Value)
		{
			if (InvokeRequired)
			{
				Invoke (new Action <int> (UpdateProgressBar), new Object[] { Value});
				return;	
			}

			// Value is set without adjusting Maximum, so callers must keep it between Minimum and
			// Maximum.
			progressBar.Value = Value;
		}

		public DataGridViewRow CloneWithValues(DataGridViewRow row)
		{
			// DataGridViewRow.Clone copies the row's structure but not its cell values, so each
			// Value is copied afterwards.
			DataGridViewRow clonedRow = (DataGridViewRow)row.Clone();
			for (Int32 index = 0; index < row.Cells.Count; index++)
			{
				clonedRow.Cells[index].Value = row.Cells[index].Value;
			}
			return clonedRow;
		}


		// ***************** Helpers ***************** 
		private int GetSelectedRow (DataGridView dgv)
		{
			// A full-row selection is checked first, then a cell selection. A selection on the
			// last row, which is the new row, yields -1. With Count 4, a selected cell in row 3
			// returns -1.
			if (dgv.SelectedRows.Count > 0
			&&	dgv.SelectedRows[0].Index < dgv.Rows.Count-1)
			{
				return dgv.SelectedRows[0].Index;
			}
			if (dgv.SelectedCells.Count > 0
			&&	dgv.SelectedCells[0].OwningRow.Index < dgv.Rows.Count - 1)
			{
				return dgv.SelectedCells[0].OwningRow.Index;
			}
			return -1;
		}

		private void DeleteSelectedRow (DataGridView dgv)
		{
			int selectedRow = GetSelectedRow (dgv);
			if (selectedRow < 0)
			{
				return;
			}
			if (selectedRow >= (dgv.Rows.Count - 1))
			{
				return;
			}
			DataGridViewRow row = dgv.Rows[selectedRow];
			dgv.Rows.Remove ( row );
			dgv.ClearSelection();
			// The row that moved up into the deleted index is selected. Deleting the last data row
			// selects the new row.
			dgv.Rows [selectedRow].Selected = true;
		}

		private void DuplicateSelectedRow (DataGridView dgv)
		{
			int selectedRow = GetSelectedRow (dgv);
			if (selectedRow < 0)
			{
				return;
			}
			DataGridViewRow row = dgv.Rows[selectedRow];
			// Inserts the copy at the selected index and pushes the original down, then selects
			// the copy.
			dgv.Rows.Insert (selectedRow, CloneWithValues (row));
			dgv.ClearSelection();
			dgv.Rows [selectedRow].Selected = true;
		}

		private void SelectedRowUp (DataGridView dgv)
		{
			int selectedRow = GetSelectedRow (dgv);
			if (selectedRow < 0)
			{
				return;
			}
			if (selectedRow == 0)
			{
				return;
			}
			DataGridViewRow row	= dgv.Rows[selectedRow];
			// The same row object is removed and reinserted one index higher, so its values and
			// cell styles travel with it.
			dgv.Rows.Remove (row);
			dgv.Rows.Insert (selectedRow - 1, row);
			dgv.ClearSelection();
			dgv.Rows [selectedRow - 1].Selected = true;
		}

		private void SelectedRowDown (DataGridView dgv)
		{
			int selectedRow = GetSelectedRow (dgv);
			if (selectedRow < 0)
			{
				return;
			}
			// Count - 2 is the last data row. Moving it down would place it after the new row,
			// which the grid cannot hold.
			if (selectedRow >= dgv.Rows.Count - 2)
			{
				return;
			}
			DataGridViewRow row	= dgv.Rows[selectedRow];
			dgv.Rows.Remove (row);
			dgv.Rows.Insert (selectedRow + 1, row);
			dgv.ClearSelection();
			dgv.Rows [selectedRow + 1].Selected = true;
		}

		private void SelectFirstCell (DataGridView dgv)
		{
			// Setting CurrentCell gives the grid keyboard focus position as well as a visible
			// selection.
			dgv.CurrentCell				= dgv.Rows[0].Cells[0];
			dgv.Rows [0].Cells[0].Selected = true;
		}

		private bool IsRowSelected(DataGridView dgv)
		{
			int selectedRow = GetSelectedRow (dgv);
			if (selectedRow < 0)
			{
				return false;
			}
			// Returns true only when GetSelectedRow points at a data row, not at the new row.
			if (selectedRow >= dgv.Rows.Count - 1)
			{
				return false;
			}
			return true;
		}



		/* **************** Layout event handlers ***************** */
		#region Layout event handlers		
		

		private void buttonLoadProfile_Click(object sender, System.EventArgs e)
		{
			LoadProfile();
		}

		private void buttonSaveProfile_Click(object sender, System.EventArgs e)
		{
			SaveProfile();
		}

		private void buttonStartStop_Click(object sender, System.EventArgs e)
		{
			// While a copy runs, the button aborts it after the user confirms. Here it only calls
			// KillCopyThread and does not reset CopyInProgress.
			if (CopyInProgress)
			{
				if (QuestBox(rm.GetString ("QuestAbortCopying")) != DialogResult.Yes)
				{
					return;
				}
				CopyCtl.KillCopyThread();
				return;
			}
			
			// The form's current contents are moved into CopyCtl before the thread starts, so
			// edits made during the copy do not affect it.
			CopyCtl.LoadFromMainForm (this);
			CopyCtl.StartCopyThread ();
			SetCopyInProgress (true);
		}

		#endregion

		#region Event handlers
		private void MainForm_Load(object sender, System.EventArgs e)
		{
		}
				
		private void comboLastUsedProfiles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The item text is taken as a file path. Missing files and failed loads leave the form
			// unchanged.
			string file		= comboLastUsedProfiles.GetItemText(comboLastUsedProfiles.SelectedItem);
			if (!File.Exists (file))
			{
				return;
			}	
			if (!CopyCtl.LoadFromFile (file))
			{
				return;
			}
			CopyCtl.SaveToMainForm (this);
			// Moves the path up in the registry list, but does not refill the combo or write
			// LastUsed Profile the way LoadProfile does.
			RegistryRoutines.PushItemToRecentList (regKeyRecentList, file, 10);			
			EnableDisable();
			SelectFirstCellInAllGrids();
		}

		private void buttonDirDown_Click(object sender, System.EventArgs e)
		{	
			SelectedRowDown (dataGridDirectories);
		}

		private void buttonDirUp_Click(object sender, System.EventArgs e)
		{	
			SelectedRowUp (dataGridDirectories);
		}

		private void buttonDirDup_Click(object sender, System.EventArgs e)
		{
			DuplicateSelectedRow (dataGridDirectories);
		}

		private void buttonDirDel_Click(object sender, System.EventArgs e)
		{			
			DeleteSelectedRow (dataGridDirectories);
		}

		private void buttonDeleteIncludedFile_Click(object sender, System.EventArgs e)
		{
			DeleteSelectedRow (dataGridIncludeFiles);
		}

		private void buttonDeleteExcludedFile_Click(object sender, System.EventArgs e)
		{
			DeleteSelectedRow (dataGridExcludeFiles);
		}

		private void buttonDeleteExcludedDirectory_Click(object sender, System.EventArgs e)
		{	
			DeleteSelectedRow (dataGridExcludeDirectories);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Texts, positions and sizes come from culture-specific resources. The column
		/// DataPropertyName values set here are the resource keys that SetAppLanguage uses for
		/// header text.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dataGridIncludeFiles = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cbIncludeAllFiles = new System.Windows.Forms.CheckBox();
			this.cbExcludeNoFiles = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label13 = new System.Windows.Forms.Label();
			this.cbDestMissing = new System.Windows.Forms.CheckBox();
			this.cbNewerOrDestMissing = new System.Windows.Forms.CheckBox();
			this.groupBoxOptions = new System.Windows.Forms.GroupBox();
			this.cbCopySubdirectories = new System.Windows.Forms.CheckBox();
			this.dataGridExcludeFiles = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridDirectories = new System.Windows.Forms.DataGridView();
			this.source = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dest = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.comboLastUsedProfiles = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.buttonLoadProfile = new System.Windows.Forms.Button();
			this.buttonSaveProfile = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.menuMain = new System.Windows.Forms.MenuStrip();
			this.menuAppLanguage = new System.Windows.Forms.ToolStripMenuItem();
			this.menuAppLanguageGerman = new System.Windows.Forms.ToolStripMenuItem();
			this.menuAppLanguageEnglish = new System.Windows.Forms.ToolStripMenuItem();
			this.menuManual = new System.Windows.Forms.ToolStripMenuItem();
			this.menuInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.label8 = new System.Windows.Forms.Label();
			this.labelProgressBarCopy = new System.Windows.Forms.Label();
			this.buttonStartStop = new System.Windows.Forms.Button();
			this.buttonDirDup = new System.Windows.Forms.Button();
			this.buttonDirDel = new System.Windows.Forms.Button();
			this.buttonDirUp = new System.Windows.Forms.Button();
			this.buttonDirDown = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.dataGridExcludeDirectories = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cbExcludeNoDirectories = new System.Windows.Forms.CheckBox();
			this.buttonDeleteIncludedFile = new System.Windows.Forms.Button();
			this.buttonDeleteExcludedFile = new System.Windows.Forms.Button();
			this.buttonDeleteExcludedDirectory = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.dataGridReplacings = new System.Windows.Forms.DataGridView();
			this.Find = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Replace = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dataGridIncludeFiles)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.groupBoxOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridExcludeFiles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridDirectories)).BeginInit();
			this.menuMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridExcludeDirectories)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridReplacings)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridIncludeFiles
			// 
			resources.ApplyResources(this.dataGridIncludeFiles, "dataGridIncludeFiles");
			this.dataGridIncludeFiles.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridIncludeFiles.BackgroundColor = System.Drawing.Color.AliceBlue;
			this.dataGridIncludeFiles.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridIncludeFiles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridIncludeFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridIncludeFiles.ColumnHeadersVisible = false;
			this.dataGridIncludeFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn1});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Blue;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridIncludeFiles.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridIncludeFiles.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.dataGridIncludeFiles.Name = "dataGridIncludeFiles";
			// 
			// dataGridViewTextBoxColumn1
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			// 
			// cbIncludeAllFiles
			// 
			resources.ApplyResources(this.cbIncludeAllFiles, "cbIncludeAllFiles");
			this.cbIncludeAllFiles.Name = "cbIncludeAllFiles";
			this.cbIncludeAllFiles.UseVisualStyleBackColor = true;
			// 
			// cbExcludeNoFiles
			// 
			resources.ApplyResources(this.cbExcludeNoFiles, "cbExcludeNoFiles");
			this.cbExcludeNoFiles.Name = "cbExcludeNoFiles";
			this.cbExcludeNoFiles.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Controls.Add(this.label13);
			this.groupBox4.Controls.Add(this.cbDestMissing);
			this.groupBox4.Controls.Add(this.cbNewerOrDestMissing);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// cbDestMissing
			// 
			resources.ApplyResources(this.cbDestMissing, "cbDestMissing");
			this.cbDestMissing.Name = "cbDestMissing";
			this.cbDestMissing.UseVisualStyleBackColor = true;
			// 
			// cbNewerOrDestMissing
			// 
			resources.ApplyResources(this.cbNewerOrDestMissing, "cbNewerOrDestMissing");
			this.cbNewerOrDestMissing.Name = "cbNewerOrDestMissing";
			this.cbNewerOrDestMissing.UseVisualStyleBackColor = true;
			// 
			// groupBoxOptions
			// 
			resources.ApplyResources(this.groupBoxOptions, "groupBoxOptions");
			this.groupBoxOptions.Controls.Add(this.cbCopySubdirectories);
			this.groupBoxOptions.Name = "groupBoxOptions";
			this.groupBoxOptions.TabStop = false;
			// 
			// cbCopySubdirectories
			// 
			resources.ApplyResources(this.cbCopySubdirectories, "cbCopySubdirectories");
			this.cbCopySubdirectories.Name = "cbCopySubdirectories";
			this.cbCopySubdirectories.UseVisualStyleBackColor = true;
			// 
			// dataGridExcludeFiles
			// 
			resources.ApplyResources(this.dataGridExcludeFiles, "dataGridExcludeFiles");
			this.dataGridExcludeFiles.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridExcludeFiles.BackgroundColor = System.Drawing.Color.AliceBlue;
			this.dataGridExcludeFiles.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridExcludeFiles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridExcludeFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridExcludeFiles.ColumnHeadersVisible = false;
			this.dataGridExcludeFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn2});
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Blue;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridExcludeFiles.DefaultCellStyle = dataGridViewCellStyle4;
			this.dataGridExcludeFiles.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.dataGridExcludeFiles.Name = "dataGridExcludeFiles";
			// 
			// dataGridViewTextBoxColumn2
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			// 
			// dataGridDirectories
			// 
			resources.ApplyResources(this.dataGridDirectories, "dataGridDirectories");
			this.dataGridDirectories.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridDirectories.BackgroundColor = System.Drawing.Color.AliceBlue;
			this.dataGridDirectories.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridDirectories.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
			this.dataGridDirectories.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridDirectories.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.source,
			this.dest});
			this.dataGridDirectories.Cursor = System.Windows.Forms.Cursors.IBeam;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.Blue;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridDirectories.DefaultCellStyle = dataGridViewCellStyle6;
			this.dataGridDirectories.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.dataGridDirectories.Name = "dataGridDirectories";
			// 
			// source
			// 
			this.source.DataPropertyName = "DataGridColSourceDir";
			resources.ApplyResources(this.source, "source");
			this.source.Name = "source";
			// 
			// dest
			// 
			this.dest.DataPropertyName = "DataGridColDestDir";
			resources.ApplyResources(this.dest, "dest");
			this.dest.Name = "dest";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// comboLastUsedProfiles
			// 
			resources.ApplyResources(this.comboLastUsedProfiles, "comboLastUsedProfiles");
			this.comboLastUsedProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLastUsedProfiles.FormattingEnabled = true;
			this.comboLastUsedProfiles.Items.AddRange(new object[] {
			resources.GetString("comboLastUsedProfiles.Items"),
			resources.GetString("comboLastUsedProfiles.Items1")});
			this.comboLastUsedProfiles.Name = "comboLastUsedProfiles";
			this.comboLastUsedProfiles.SelectedIndexChanged += new System.EventHandler(this.comboLastUsedProfiles_SelectedIndexChanged);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// buttonLoadProfile
			// 
			resources.ApplyResources(this.buttonLoadProfile, "buttonLoadProfile");
			this.buttonLoadProfile.Name = "buttonLoadProfile";
			this.buttonLoadProfile.UseVisualStyleBackColor = true;
			this.buttonLoadProfile.Click += new System.EventHandler(this.buttonLoadProfile_Click);
			// 
			// buttonSaveProfile
			// 
			resources.ApplyResources(this.buttonSaveProfile, "buttonSaveProfile");
			this.buttonSaveProfile.Name = "buttonSaveProfile";
			this.buttonSaveProfile.UseVisualStyleBackColor = true;
			this.buttonSaveProfile.Click += new System.EventHandler(this.buttonSaveProfile_Click);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// menuMain
			// 
			resources.ApplyResources(this.menuMain, "menuMain");
			this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuAppLanguage,
			this.menuManual,
			this.menuInfo});
			this.menuMain.Name = "menuMain";
			// 
			// menuAppLanguage
			// 
			resources.ApplyResources(this.menuAppLanguage, "menuAppLanguage");
			this.menuAppLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuAppLanguageGerman,
			this.menuAppLanguageEnglish});
			this.menuAppLanguage.Name = "menuAppLanguage";
			// 
			// menuAppLanguageGerman
			// 
			resources.ApplyResources(this.menuAppLanguageGerman, "menuAppLanguageGerman");
			this.menuAppLanguageGerman.Name = "menuAppLanguageGerman";
			this.menuAppLanguageGerman.Tag = "AppLanguageGerman";
			// 
			// menuAppLanguageEnglish
			// 
			resources.ApplyResources(this.menuAppLanguageEnglish, "menuAppLanguageEnglish");
			this.menuAppLanguageEnglish.Name = "menuAppLanguageEnglish";
			this.menuAppLanguageEnglish.Tag = "AppLanguageEnglish";
			// 
			// menuManual
			// 
			resources.ApplyResources(this.menuManual, "menuManual");
			this.menuManual.Name = "menuManual";
			this.menuManual.Tag = "Manual";
			// 
			// menuInfo
			// 
			resources.ApplyResources(this.menuInfo, "menuInfo");
			this.menuInfo.Name = "menuInfo";
			this.menuInfo.Tag = "About";
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			this.progressBar.Step = 1;
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// labelProgressBarCopy
			// 
			resources.ApplyResources(this.labelProgressBarCopy, "labelProgressBarCopy");
			this.labelProgressBarCopy.Name = "labelProgressBarCopy";
			// 
			// buttonStartStop
			// 
			resources.ApplyResources(this.buttonStartStop, "buttonStartStop");
			this.buttonStartStop.Name = "buttonStartStop";
			this.buttonStartStop.UseVisualStyleBackColor = true;
			this.buttonStartStop.Click += new System.EventHandler(this.buttonStartStop_Click);
			// 
			// buttonDirDup
			// 
			resources.ApplyResources(this.buttonDirDup, "buttonDirDup");
			this.buttonDirDup.Name = "buttonDirDup";
			this.buttonDirDup.UseVisualStyleBackColor = true;
			this.buttonDirDup.Click += new System.EventHandler(this.buttonDirDup_Click);
			// 
			// buttonDirDel
			// 
			resources.ApplyResources(this.buttonDirDel, "buttonDirDel");
			this.buttonDirDel.Name = "buttonDirDel";
			this.buttonDirDel.UseVisualStyleBackColor = true;
			this.buttonDirDel.Click += new System.EventHandler(this.buttonDirDel_Click);
			// 
			// buttonDirUp
			// 
			resources.ApplyResources(this.buttonDirUp, "buttonDirUp");
			this.buttonDirUp.Name = "buttonDirUp";
			this.buttonDirUp.UseVisualStyleBackColor = true;
			this.buttonDirUp.Click += new System.EventHandler(this.buttonDirUp_Click);
			// 
			// buttonDirDown
			// 
			resources.ApplyResources(this.buttonDirDown, "buttonDirDown");
			this.buttonDirDown.Name = "buttonDirDown";
			this.buttonDirDown.UseVisualStyleBackColor = true;
			this.buttonDirDown.Click += new System.EventHandler(this.buttonDirDown_Click);
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// dataGridExcludeDirectories
			// 
			resources.ApplyResources(this.dataGridExcludeDirectories, "dataGridExcludeDirectories");
			this.dataGridExcludeDirectories.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridExcludeDirectories.BackgroundColor = System.Drawing.Color.AliceBlue;
			this.dataGridExcludeDirectories.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridExcludeDirectories.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
			this.dataGridExcludeDirectories.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridExcludeDirectories.ColumnHeadersVisible = false;
			this.dataGridExcludeDirectories.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn3});
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.Blue;
			dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridExcludeDirectories.DefaultCellStyle = dataGridViewCellStyle8;
			this.dataGridExcludeDirectories.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.dataGridExcludeDirectories.Name = "dataGridExcludeDirectories";
			// 
			// dataGridViewTextBoxColumn3
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			// 
			// cbExcludeNoDirectories
			// 
			resources.ApplyResources(this.cbExcludeNoDirectories, "cbExcludeNoDirectories");
			this.cbExcludeNoDirectories.Name = "cbExcludeNoDirectories";
			this.cbExcludeNoDirectories.UseVisualStyleBackColor = true;
			// 
			// buttonDeleteIncludedFile
			// 
			resources.ApplyResources(this.buttonDeleteIncludedFile, "buttonDeleteIncludedFile");
			this.buttonDeleteIncludedFile.Name = "buttonDeleteIncludedFile";
			this.buttonDeleteIncludedFile.UseVisualStyleBackColor = true;
			this.buttonDeleteIncludedFile.Click += new System.EventHandler(this.buttonDeleteIncludedFile_Click);
			// 
			// buttonDeleteExcludedFile
			// 
			resources.ApplyResources(this.buttonDeleteExcludedFile, "buttonDeleteExcludedFile");
			this.buttonDeleteExcludedFile.Name = "buttonDeleteExcludedFile";
			this.buttonDeleteExcludedFile.UseVisualStyleBackColor = true;
			this.buttonDeleteExcludedFile.Click += new System.EventHandler(this.buttonDeleteExcludedFile_Click);
			// 
			// buttonDeleteExcludedDirectory
			// 
			resources.ApplyResources(this.buttonDeleteExcludedDirectory, "buttonDeleteExcludedDirectory");
			this.buttonDeleteExcludedDirectory.Name = "buttonDeleteExcludedDirectory";
			this.buttonDeleteExcludedDirectory.UseVisualStyleBackColor = true;
			this.buttonDeleteExcludedDirectory.Click += new System.EventHandler(this.buttonDeleteExcludedDirectory_Click);
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// dataGridReplacings
			// 
			resources.ApplyResources(this.dataGridReplacings, "dataGridReplacings");
			this.dataGridReplacings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridReplacings.BackgroundColor = System.Drawing.Color.WhiteSmoke;
			this.dataGridReplacings.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGridReplacings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridReplacings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Find,
			this.Replace});
			this.dataGridReplacings.Name = "dataGridReplacings";
			// 
			// Find
			// 
			this.Find.DataPropertyName = "DataGridColReplace";
			resources.ApplyResources(this.Find, "Find");
			this.Find.Name = "Find";
			// 
			// Replace
			// 
			this.Replace.DataPropertyName = "DataGridColBy";
			resources.ApplyResources(this.Replace, "Replace");
			this.Replace.Name = "Replace";
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dataGridReplacings);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.buttonDeleteExcludedDirectory);
			this.Controls.Add(this.buttonDeleteExcludedFile);
			this.Controls.Add(this.buttonDeleteIncludedFile);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.dataGridExcludeDirectories);
			this.Controls.Add(this.cbExcludeNoDirectories);
			this.Controls.Add(this.buttonDirDown);
			this.Controls.Add(this.buttonDirUp);
			this.Controls.Add(this.buttonDirDel);
			this.Controls.Add(this.buttonDirDup);
			this.Controls.Add(this.buttonStartStop);
			this.Controls.Add(this.labelProgressBarCopy);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.menuMain);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.buttonSaveProfile);
			this.Controls.Add(this.buttonLoadProfile);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.comboLastUsedProfiles);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dataGridExcludeFiles);
			this.Controls.Add(this.cbExcludeNoFiles);
			this.Controls.Add(this.cbIncludeAllFiles);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dataGridIncludeFiles);
			this.Controls.Add(this.dataGridDirectories);
			this.Controls.Add(this.groupBoxOptions);
			this.Controls.Add(this.groupBox4);
			this.MainMenuStrip = this.menuMain;
			this.Name = "MainForm";
			this.Load += new System.EventHandler(this.MainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridIncludeFiles)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBoxOptions.ResumeLayout(false);
			this.groupBoxOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridExcludeFiles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridDirectories)).EndInit();
			this.menuMain.ResumeLayout(false);
			this.menuMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridExcludeDirectories)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridReplacings)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

	}
}
