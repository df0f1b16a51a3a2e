/*
 * Collects the counters and logs of one copy run and shows them as a read-only text report. The
 * constructor builds the window and calls ResetValues, so the counters start at zero and every log
 * exists before anything is added. The copy fills the public fields, and PrepareOutput must then
 * run before the window is shown, since only it sets the title and the text from MainForm.rm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace CydeBex
{
    // Counters and logs of one copy run, and the window that shows them.
    public class Statistics : Form
    {
        public int directoriesFound;
        public int filesFound;
        public int filesProcessed;
        /// <summary>
        /// A long, since the byte total of a run can go past the range of an int.
        /// </summary>
        public long bytesCopied;

        public List<string> errorsLog;
        public List<string> directoriesNotCopiedBecauseSystemLog;
        public List<string> directoriesNotCopiedBecauseExcludedLog;
        public List<string> directoriesNotCreatedBecauseExistingLog;
        public List<string> directoriesCreatedLog;
        public List<string> filesNotCopiedBecauseNotIncudedLog;
        public List<string> filesNotCopiedBecauseExcludedLog;
        public List<string> filesNotCopiedBecauseExistingLog;
        public List<string> filesNotCopiedBecauseExistingAndNotNewerLog;
        public List<string> filesCopiedLog;

        private TextBox textOutput;


        public Statistics()
        {
            ClientSize = new Size(700, 500);

            textOutput = new TextBox();
            textOutput.Name = "textOutput";
            textOutput.Multiline = true;
            textOutput.ReadOnly = true;
            textOutput.ScrollBars = ScrollBars.Both;
            textOutput.WordWrap = false;
            textOutput.Dock = DockStyle.Fill;

            Button buttonClose = new Button();
            buttonClose.Text = "OK";
            buttonClose.Dock = DockStyle.Bottom;
            // With DialogResult set, a click closes the window when it was opened with ShowDialog
            // and returns OK; AcceptButton makes Enter do the same.
            buttonClose.DialogResult = DialogResult.OK;

            // Docking works from the last added control: the button takes the bottom edge first
            // and the Fill text box gets the rest.
            Controls.Add(textOutput);
            Controls.Add(buttonClose);
            AcceptButton = buttonClose;
            ActiveControl = buttonClose;

            ResetValues();
        }


        /// <summary>
        /// New lists are made rather than cleared, so code still holding an old list keeps its
        /// entries.
        /// </summary>
        public void ResetValues()
        {
            directoriesFound = 0;
            filesFound = 0;
            filesProcessed = 0;
            bytesCopied = 0;

            errorsLog = new List<string>();
            directoriesNotCopiedBecauseSystemLog = new List<string>();
            directoriesNotCopiedBecauseExcludedLog = new List<string>();
            directoriesNotCreatedBecauseExistingLog = new List<string>();
            directoriesCreatedLog = new List<string>();
            filesNotCopiedBecauseNotIncudedLog = new List<string>();
            filesNotCopiedBecauseExcludedLog = new List<string>();
            filesNotCopiedBecauseExistingLog = new List<string>();
            filesNotCopiedBecauseExistingAndNotNewerLog = new List<string>();
            filesCopiedLog = new List<string>();
        }


        // Put the counts and every log list that has entries into the window.
        public void PrepareOutput()
        {
            Text = MainForm.rm.GetString("StatTitle");

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(MainForm.rm.GetString("StatDirectoriesFound") + " " + directoriesFound);
            sb.AppendLine(MainForm.rm.GetString("StatFilesFound") + " " + filesFound);
            sb.AppendLine(MainForm.rm.GetString("StatFilesProcessed") + " " + filesProcessed);
            sb.AppendLine(MainForm.rm.GetString("StatBytesCopied") + " " + bytesCopied);

            // Errors come first, then the file logs, then the directory logs.
            AppendLog(sb, "StatErrors", errorsLog);
            AppendLog(sb, "StatFilesCopied", filesCopiedLog);
            AppendLog(sb, "StatFilesNotIncluded", filesNotCopiedBecauseNotIncudedLog);
            AppendLog(sb, "StatFilesExcluded", filesNotCopiedBecauseExcludedLog);
            AppendLog(sb, "StatFilesExisting", filesNotCopiedBecauseExistingLog);
            AppendLog(sb, "StatFilesExistingAndNotNewer", filesNotCopiedBecauseExistingAndNotNewerLog);
            AppendLog(sb, "StatDirectoriesCreated", directoriesCreatedLog);
            AppendLog(sb, "StatDirectoriesExisting", directoriesNotCreatedBecauseExistingLog);
            AppendLog(sb, "StatDirectoriesExcluded", directoriesNotCopiedBecauseExcludedLog);
            AppendLog(sb, "StatDirectoriesSystem", directoriesNotCopiedBecauseSystemLog);

            textOutput.Text = sb.ToString();
        }


        private void AppendLog(StringBuilder sb, string heading, List<string> log)
        {
            // An empty log adds nothing, not even the blank line, so its heading never appears.
            if (log.Count == 0)
            {
                return;
            }

            sb.AppendLine();
            // The count follows the heading in brackets, e.g. three errors give the errors heading
            // and then " (3)"; each entry comes indented by four spaces.
            sb.AppendLine(MainForm.rm.GetString(heading) + " (" + log.Count + ")");
            foreach (string line in log)
            {
                sb.AppendLine("    " + line);
            }
        }


        /// <summary>
        /// Uses the current Width and Height, so it belongs after the size is set; StartPosition
        /// Manual makes the form keep this Location when shown.
        /// </summary>
        public void CenterWindowToScreen()
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            StartPosition = FormStartPosition.Manual;
            // E.g. a working area 1920 wide at Left 0 and a window 716 wide give X = (1920 - 716)
            // / 2 = 602, with integer division.
            Location = new Point(area.Left + (area.Width - Width) / 2, area.Top + (area.Height - Height) / 2);
        }
    }
}
