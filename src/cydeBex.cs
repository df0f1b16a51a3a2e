using System;
using System.Xml;
using System.IO;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Text;
using Jaldavik.Net;

namespace CydeBex
{
    // Control class for the whole copying process
    public class CopyCtl
    {
    
        // ----- Variables from GUI ------------------
    
        public List<Directory> Directories;                                 // user input
        
        public List<string> IncludeFiles;                                   // user input
        public List<string> ExcludeFiles;                                   // user input
        
        public List<string> ExcludeDirectories;                             // user input
        
        public bool DestMissing;                                            // user input
        public bool NewerOrDestMissing;                                     // user input
        
        public bool CopySubdirectories;                                     // user input
        public bool IncludeAllFiles;                                        // user input
        public bool ExcludeNoFiles;                                         // user input
        public bool ExcludeNoDirectories;                                   // user input
        
        public NameValueCollection ReplaceItems;                            // user input
        

        // ----- Variables used in runtime ---------

        private List<Directory> ReplacedDirectories;                        // prepared values for runtime (after replacements)
        private List<string> ReplacedExcludeDirectories;                    // prepared values for runtime (after replacements)
        
        private Thread CopyThread;

        private Statistics ThreadStatistics;

        // system directories are excluded even if this option is set
        private List<string> ExcludeSytemDirectories;



        // Constructor
        public CopyCtl()
        {
            // These names are always skipped, even when ExcludeNoDirectories is set.
            ExcludeSytemDirectories = new List<string>();
            ExcludeSytemDirectories.Add("$RECYCLE.BIN");
            ExcludeSytemDirectories.Add("System Volume Information");

            Clear();
        }


        // Clear everything
        public void Clear()
        {
            Directories = new List<Directory>();

            IncludeFiles = new List<string>();
            ExcludeFiles = new List<string>();

            ExcludeDirectories = new List<string>();

            DestMissing = false;
            NewerOrDestMissing = false;

            CopySubdirectories = true;
            IncludeAllFiles = true;
            ExcludeNoFiles = true;
            ExcludeNoDirectories = true;

            ReplaceItems = new NameValueCollection(StringComparer.Ordinal);
        }


        // Assign the configuration from the main form to this class.
        public void LoadFromMainForm(MainForm MainForm)
        {
            // Clear makes new lists, so the lists of the previous assignment, which a running copy
            // may still read, keep their entries.
            Clear();

            // The form's properties build new lists from its grids, so later edits on the form do
            // not show here.
            Directories = MainForm.Directories;

            IncludeFiles = MainForm.IncludeFiles;
            ExcludeFiles = MainForm.ExcludeFiles;

            ExcludeDirectories = MainForm.ExcludeDirectories;

            DestMissing = MainForm.DestMissing;
            NewerOrDestMissing = MainForm.NewerOrDestMissing;

            CopySubdirectories = MainForm.CopySubdirectories;
            IncludeAllFiles = MainForm.IncludeAllFiles;
            ExcludeNoFiles = MainForm.ExcludeNoFiles;
            ExcludeNoDirectories = MainForm.ExcludeNoDirectories;

            ReplaceItems = MainForm.ReplaceItems;
        }


        // Assign the configuration from this class to the main form.
        public void SaveToMainForm(MainForm MainForm)
        {
            MainForm.Directories = Directories;

            MainForm.IncludeFiles = IncludeFiles;
            MainForm.ExcludeFiles = ExcludeFiles;

            MainForm.ExcludeDirectories = ExcludeDirectories;

            MainForm.DestMissing = DestMissing;
            MainForm.NewerOrDestMissing = NewerOrDestMissing;

            MainForm.CopySubdirectories = CopySubdirectories;
            MainForm.IncludeAllFiles = IncludeAllFiles;
            MainForm.ExcludeNoFiles = ExcludeNoFiles;
            MainForm.ExcludeNoDirectories = ExcludeNoDirectories;

            MainForm.ReplaceItems = ReplaceItems;
        }


        // Read XML-file
        public bool LoadFromFile(string filename)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(filename);
            XmlNode node;
            
            // check type of file
            XmlNode cydeBexNode = doc.SelectSingleNode("cydeBex");
            // A file without the root element is reported and left unchanged, because Clear only
            // runs after this check.
            if (cydeBexNode == null)
            {
                MainForm.ErrorBox("Datei ist keine WCP-DAtei");
                
                return false;
            }
            
            // Sections missing from the file keep the defaults set by Clear: subfolders are
            // copied, all files are included, and no files or folders are excluded.
            Clear();


            // get directories
            XmlNode directoriesNode = cydeBexNode.SelectSingleNode("directories");
            if (directoriesNode != null)
            {
                foreach (XmlNode directoryNode in directoriesNode.SelectNodes("dir"))
                {
                    Directories.Add(new Directory(doc, directoryNode));
                }
            }


            // get include files
            XmlNode includeFilesNode = cydeBexNode.SelectSingleNode("includeFiles");
            if (includeFilesNode != null)
            {
                foreach (XmlNode fileNode in includeFilesNode.SelectNodes("file"))
                {
                    IncludeFiles.Add(fileNode.InnerText);
                }
            }


            // get exclude files
            XmlNode excludeFilesNode = cydeBexNode.SelectSingleNode("excludeFiles");
            if (excludeFilesNode != null)
            {
                foreach (XmlNode fileNode in excludeFilesNode.SelectNodes("file"))
                {
                    ExcludeFiles.Add(fileNode.InnerText);
                }
            }


            // get exclude directories
            XmlNode excludeDirectoriesNode = cydeBexNode.SelectSingleNode("excludeDirectories");
            if (excludeDirectoriesNode != null)
            {
                foreach (XmlNode directoryNode in excludeDirectoriesNode.SelectNodes("dir"))
                {
                    ExcludeDirectories.Add(directoryNode.InnerText);
                }
            }



            // get conditions
            XmlNode conditionsNode = cydeBexNode.SelectSingleNode("conditions");
            if (conditionsNode != null)
            {
                if ((node = conditionsNode.SelectSingleNode("destMissing")) != null)
                {
                    DestMissing = Jaldavik.Net.Convert.StringToBool(node.InnerText);
                }

                if ((node = conditionsNode.SelectSingleNode("newerOrDestMissing")) != null)
                {
                    NewerOrDestMissing = Jaldavik.Net.Convert.StringToBool(node.InnerText);
                }
            }


            // get options
            XmlNode optionsNode = cydeBexNode.SelectSingleNode("options");
            
            if (optionsNode != null)
            {
                if ((node = optionsNode.SelectSingleNode("copySubdirectories")) != null)
                {
                    CopySubdirectories = Jaldavik.Net.Convert.StringToBool(node.InnerText);
                }

                if ((node = optionsNode.SelectSingleNode("includeAllFiles")) != null)
                {
                    IncludeAllFiles = Jaldavik.Net.Convert.StringToBool(node.InnerText);
                }

                if ((node = optionsNode.SelectSingleNode("excludeNoFiles")) != null)
                {
                    ExcludeNoFiles = Jaldavik.Net.Convert.StringToBool(node.InnerText);
                }

                if ((node = optionsNode.SelectSingleNode("excludeNoDirectories")) != null)
                {
                    ExcludeNoDirectories = Jaldavik.Net.Convert.StringToBool(node.InnerText);
                }
            }


            // get replacings
            XmlNode replacingsNode = cydeBexNode.SelectSingleNode("replacings");

            if (replacingsNode != null)
            {
                foreach (XmlNode itemNode in replacingsNode.SelectNodes("item"))
                {
                    XmlNode replaceNode = itemNode.SelectSingleNode("replace");
                    XmlNode byNode = itemNode.SelectSingleNode("by");

                    // Items missing either child are skipped silently.
                    if (replaceNode != null && byNode != null)
                    {
                        ReplaceItems.Add(replaceNode.InnerText, byNode.InnerText);
                    }
                }
            }

            return true;
        }


        // Save a WCP file.
        public void SaveToFile(string filename)
        {
            XmlDocument doc = new XmlDocument();

            // Insert a record into the XML declaration.
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            XmlElement root = doc.DocumentElement;
            doc.InsertBefore(dec, root);


            XmlElement cydeBexNode = doc.CreateElement(string.Empty, "cydeBex", string.Empty);
            doc.AppendChild(cydeBexNode);
            XmlElement dataNode;


            // 1.) directories


            // <directories>
            XmlElement directoriesNode = doc.CreateElement(string.Empty, "directories", string.Empty);

            foreach (Directory directory in Directories)
            {
                directoriesNode.AppendChild(directory.CreateXmlNode(doc));
            }

            cydeBexNode.AppendChild(directoriesNode);



            // 2.) include files


            // <includeFiles>
            XmlElement includeFilesNode = doc.CreateElement(string.Empty, "includeFiles", string.Empty);

            foreach (string file in IncludeFiles)
            {
                // Blank filters are dropped on save, so they do not come back after a reload.
                if (string.IsNullOrWhiteSpace(file))
                {
                    continue;
                }

                dataNode = doc.CreateElement(string.Empty, "file", string.Empty);
                dataNode.InnerText = file;
                includeFilesNode.AppendChild(dataNode);
            }

            cydeBexNode.AppendChild(includeFilesNode);



            // 3.) exclude files


            // create excludeFiles node
            XmlElement excludeFilesNode = doc.CreateElement(string.Empty, "excludeFiles", string.Empty);

            foreach (string file in ExcludeFiles)
            {
                if (string.IsNullOrWhiteSpace(file))
                {
                    continue;
                }

                dataNode = doc.CreateElement(string.Empty, "file", string.Empty);
                dataNode.InnerText = file;
                excludeFilesNode.AppendChild(dataNode);
            }

            cydeBexNode.AppendChild(excludeFilesNode);



            // 4.) exclude directories


            // create excludeDirectories node
            XmlElement excludeDirectoriesNode = doc.CreateElement(string.Empty, "excludeDirectories", string.Empty);

            foreach (string directory in ExcludeDirectories)
            {
                if (string.IsNullOrWhiteSpace(directory))
                {
                    continue;
                }

                dataNode = doc.CreateElement(string.Empty, "dir", string.Empty);
                dataNode.InnerText = directory;
                excludeDirectoriesNode.AppendChild(dataNode);
            }

            cydeBexNode.AppendChild(excludeDirectoriesNode);



            // 5.) conditions


            // create conditions node
            XmlElement conditionsNode = doc.CreateElement(string.Empty, "conditions", string.Empty);

            dataNode = doc.CreateElement(string.Empty, "destMissing", string.Empty);
            // Flags are written as "1" or "0" and read back with StringToBool.
            dataNode.InnerText = DestMissing ? "1" : "0";
            conditionsNode.AppendChild(dataNode);

            dataNode = doc.CreateElement(string.Empty, "newerOrDestMissing", string.Empty);
            dataNode.InnerText = NewerOrDestMissing ? "1" : "0";
            conditionsNode.AppendChild(dataNode);

            cydeBexNode.AppendChild(conditionsNode);



            // 6.) options


            // create options node
            XmlElement optionsNode = doc.CreateElement(string.Empty, "options", string.Empty);

            dataNode = doc.CreateElement(string.Empty, "copySubdirectories", string.Empty);
            dataNode.InnerText = CopySubdirectories ? "1" : "0";
            optionsNode.AppendChild(dataNode);

            dataNode = doc.CreateElement(string.Empty, "includeAllFiles", string.Empty);
            dataNode.InnerText = IncludeAllFiles ? "1" : "0";
            optionsNode.AppendChild(dataNode);

            dataNode = doc.CreateElement(string.Empty, "excludeNoFiles", string.Empty);
            dataNode.InnerText = ExcludeNoFiles ? "1" : "0";
            optionsNode.AppendChild(dataNode);

            dataNode = doc.CreateElement(string.Empty, "excludeNoDirectories", string.Empty);
            dataNode.InnerText = ExcludeNoDirectories ? "1" : "0";
            optionsNode.AppendChild(dataNode);

            cydeBexNode.AppendChild(optionsNode);



            // 7.) replacings


            // create replacings node
            XmlElement replacingsNode = doc.CreateElement(string.Empty, "replacings", string.Empty);

            // add all replacing items
            foreach (string key in ReplaceItems.AllKeys)
            {
                // item
                XmlElement itemNode = doc.CreateElement(string.Empty, "item", string.Empty);

                // replace
                XmlElement replaceNode = doc.CreateElement(string.Empty, "replace", string.Empty);
                replaceNode.InnerText = key;
                itemNode.AppendChild(replaceNode);

                // by
                XmlElement byNode = doc.CreateElement(string.Empty, "by", string.Empty);
                byNode.InnerText = ReplaceItems[key];
                itemNode.AppendChild(byNode);

                replacingsNode.AppendChild(itemNode);
            }

            cydeBexNode.AppendChild(replacingsNode);


            doc.Save(filename);
        }


        

        #region Prepare runtime


        // replace items in a string
        private string ReplaceItemsInString(string s)
        {
            // Replacements run in the order of AllKeys, and each one works on the result of the
            // previous one. A later key can therefore match text that an earlier value inserted. A
            // key added more than once maps to all of its values joined by commas.
            foreach (string key in ReplaceItems.AllKeys)
            {
                // string.Replace is case-sensitive and throws on an empty key. An empty "by" value
                // deletes every occurrence of the key.
                s = s.Replace(key, ReplaceItems[key]);
            }

            return s;
        }


        // prepare all values used in runtime, modify them by replacing items
        private void PrepareRuntime()
        {
            // directories
            ReplacedDirectories = new List<Directory>();

            foreach (Directory oneDirectory in Directories)
            {
                ReplacedDirectories.Add(new Directory(ReplaceItemsInString(oneDirectory.Source), ReplaceItemsInString(oneDirectory.Dest)));
            }


            // exclude directories
            ReplacedExcludeDirectories = new List<string>();

            foreach (string s in ExcludeDirectories)
            {
                ReplacedExcludeDirectories.Add(ReplaceItemsInString(s));
            }
        }


        #endregion



        #region Start, kill copy thread


        // Start the copy process in another thread.
        public void StartCopyThread()
        {
            PrepareRuntime();

            // PrepareRuntime runs first on the calling thread, so replacements use the settings in
            // place at start; later edits do not reach a running copy.
            CopyThread = new Thread(ThreadLoop);
            CopyThread.Name = "Copy Thread";
            CopyThread.Start();
        }


        /// <summary>
        /// Runs on the worker thread and calls MainForm setters and ShowDialog from there. Count
        /// runs fully before Copy, so filesFound is known before the bar total is set.
        /// </summary>
        private void ThreadLoop()
        {
            // create new statistics object
            ThreadStatistics = new Statistics();
            // Count resets the statistics again, so the copy totals start from zero either way.
            ThreadStatistics.ResetValues();


            // Prepare the GUI for the copy process
            MainForm.MyMainForm.SetCopyInProgress(true);
            MainForm.MyMainForm.SetProgressBarTotal(0);
            MainForm.MyMainForm.SetProgressBarValue(0);

            Count();

            // Start asynch copying of files

            MainForm.MyMainForm.SetProgressBarTotal(ThreadStatistics.filesFound);
            MainForm.MyMainForm.SetProgressBarValue(0);
            MainForm.MyMainForm.SetProgressBarLabel(MainForm.rm.GetString("BarLabelCopying"));


            Copy();


            MainForm.MyMainForm.SetCopyInProgress(false);
            MainForm.MyMainForm.SetProgressBarLabel(MainForm.rm.GetString("BarLabelFinished"));
            

            // The statistics dialog is shown modally on the worker thread, so the thread stays
            // alive until the dialog is closed.
            ThreadStatistics.PrepareOutput();
            ThreadStatistics.CenterWindowToScreen();
            ThreadStatistics.ShowDialog();
        }


        // Kill the thread that copies the files.
        public void KillCopyThread()
        {
            // Without this check, calling Kill before any start would throw.
            if (CopyThread != null)
            {
                // Thread.Abort can stop the worker in the middle of a File.Copy, which can leave a
                // partial destination file. The statistics dialog is not shown after an abort.
                CopyThread.Abort();
            }

            MainForm.MyMainForm.SetCopyInProgress(false);
            MainForm.MyMainForm.SetProgressBarTotal(0);
            MainForm.MyMainForm.SetProgressBarValue(0);

            MainForm.MyMainForm.SetProgressBarLabel(MainForm.rm.GetString("BarLabelAborted"));
        } 


        #endregion



        #region Count
        
        // Count the files to copy and display info
        private void Count()
        {
            ThreadStatistics.ResetValues();

            foreach (Directory oneDirectory in ReplacedDirectories)
            {
                CountDirectory(oneDirectory.Source);
            }
        }


        // Recursive function count files in directory and subdirectories.
        private void CountDirectory(string SourceDir)
        {
            // Exit this function if the name of the actual source directory is contained in the exclude list
            // (only in the list of system directories)
            DirectoryInfo mainSourceDir = new DirectoryInfo(SourceDir);
            // Only the last path segment is compared, without case, so a folder with one of these
            // names is skipped at any depth, even when it is a configured source root.
            if (ExcludeSytemDirectories.Contains(mainSourceDir.Name, StringComparer.OrdinalIgnoreCase))
            {
                return;
            }

            // Ignore selected exclude directories only if the the exclude list is not designated to be ignored
            if (!ExcludeNoDirectories && ReplacedExcludeDirectories.Contains(SourceDir, StringComparer.OrdinalIgnoreCase))
            {
                return;
            }

            // The directory counts only after both exclusion checks have passed, so skipped
            // folders add nothing to filesFound and the progress total covers only folders that
            // Copy will visit.
            ThreadStatistics.directoriesFound++;

            string barLabelText = string.Format(MainForm.rm.GetString("BarLabelScan"), SourceDir);
            MainForm.MyMainForm.SetProgressBarLabel(barLabelText);


            string[] Files = new string[0];

            try
            {
                Files = System.IO.Directory.GetFiles(SourceDir);
            }
            catch (System.Exception exc)
            {
                ThreadStatistics.errorsLog.Add(exc.Message);
            }

            // If GetFiles fails, the error is logged and Files stays empty, so the count goes on
            // with the subfolders instead of stopping.
            ThreadStatistics.filesFound += Files.Length;

            if (CopySubdirectories)
            {
                string[] SubDirs = new string[0];

                try
                {
                    SubDirs = System.IO.Directory.GetDirectories(SourceDir);
                }
                catch (System.Exception exc)
                {
                    ThreadStatistics.errorsLog.Add(exc.Message);
                }


                foreach (string SubDir in SubDirs)
                {
                    CountDirectory(SubDir);
                }
            }
        }


        #endregion



        #region Copy

        // Copy the files into the corresponding destination directory.
        private void Copy()
        {
            foreach (Directory oneDirectory in ReplacedDirectories)
            {
                CopyDirectory(oneDirectory.Source, oneDirectory.Dest);
            }
        }


        // Recursive function to copy all files in directory and subdirectories.
        private void CopyDirectory(string SourceDir, string DestDir)
        {
            // Exit this function if the name of the actual source directory is contained in the exclude list
            // (only in the list of system directories)
            DirectoryInfo mainSourceDir = new DirectoryInfo(SourceDir);
            // These checks must stay the same as in CountDirectory, or filesProcessed can exceed
            // the progress bar total set from filesFound.
            if (ExcludeSytemDirectories.Contains(mainSourceDir.Name, StringComparer.OrdinalIgnoreCase))
            {
                ThreadStatistics.directoriesNotCopiedBecauseSystemLog.Add(SourceDir);
                return;
            }

            // Ignore selected exclude directories only if the the exclude list is not designated to be ignored
            if (!ExcludeNoDirectories && ReplacedExcludeDirectories.Contains(SourceDir, StringComparer.OrdinalIgnoreCase))
            {
                ThreadStatistics.directoriesNotCopiedBecauseExcludedLog.Add(SourceDir);
                return;
            }
            // The destination folder is created before any file filter runs. A source folder whose
            // files are all filtered out still leaves an empty folder behind. A folder that cannot
            // be created is logged as an error and skipped with its files and subfolders.
            if (System.IO.Directory.Exists(DestDir))
            {
                ThreadStatistics.directoriesNotCreatedBecauseExistingLog.Add(DestDir);
            }
            else
            {
                try
                {
                    System.IO.Directory.CreateDirectory(DestDir);
                    ThreadStatistics.directoriesCreatedLog.Add(DestDir);
                }
                catch (System.Exception exc)
                {
                    ThreadStatistics.errorsLog.Add(exc.Message);
                    return;
                }
            }


            string barLabelText = string.Format(MainForm.rm.GetString("BarLabelCopying"), SourceDir);
            MainForm.MyMainForm.SetProgressBarLabel(barLabelText);


            // copy all yet existing source files

            string[] Files = new string[0];

            try
            {
                Files = System.IO.Directory.GetFiles(SourceDir);
            }
            catch (System.Exception exc)
            {
                ThreadStatistics.errorsLog.Add(exc.Message);
            }

            foreach (string SourceFile in Files)
            {
                string OnlySourceFileName = Path.GetFileName(SourceFile);
                // Destination paths are joined with a literal backslash, so a Dest that already
                // ends in "\" gives a doubled separator.
                string DestFile = DestDir + "\\" + OnlySourceFileName;

                // copy this file only if it should not be omitted

                // ... because it is not in the include list
                if (IsFileToBeOmittedBecauseNotIncluded(OnlySourceFileName))
                {
                    ThreadStatistics.filesNotCopiedBecauseNotIncudedLog.Add(SourceFile);
                }

                // ... because it is in the exclude list
                else if (IsFileToBeOmittedBecauseExcluded(OnlySourceFileName))
                {
                    ThreadStatistics.filesNotCopiedBecauseExcludedLog.Add(SourceFile);
                }

                // ... because destination file is existing
                else if (IsFileToBeOmittedBecauseExisting(DestFile))
                {
                    ThreadStatistics.filesNotCopiedBecauseExistingLog.Add(SourceFile);
                }

                // ... because it is existing in destination and not newer
                else if (IsFileToBeOmittedBecauseExistingAndNotNewer(SourceFile, DestFile))
                {
                    ThreadStatistics.filesNotCopiedBecauseExistingAndNotNewerLog.Add(SourceFile);
                }

                // ------- copy the file!

                else
                {
                    try
                    {
                        // Overwrite is true, because the rules above have already decided the copy
                        // should happen.
                        System.IO.File.Copy(SourceFile, DestFile, true);

                        ThreadStatistics.filesCopiedLog.Add(SourceFile + "  -->  " + DestFile);

                        // The size is read from the source after the copy. If that read fails, the
                        // file has already been copied and logged, but its bytes are not counted
                        // and an error is added.
                        System.IO.FileInfo fileInfo = new System.IO.FileInfo(SourceFile);
                        ThreadStatistics.bytesCopied += fileInfo.Length;
                    }
                    catch (Exception exc)
                    {
                        ThreadStatistics.errorsLog.Add(exc.Message);
                    }
                }

                // --------------------

                ThreadStatistics.filesProcessed++;

                MainForm.MyMainForm.SetProgressBarValue(ThreadStatistics.filesProcessed);
            }


            // recursive call for all subdirectorys with source and destination paths added

            if (CopySubdirectories)
            {
                string[] SubDirs = new string[0];

                try
                {
                    SubDirs = System.IO.Directory.GetDirectories(SourceDir);
                }
                catch (System.Exception exc)
                {
                    ThreadStatistics.errorsLog.Add(exc.Message);
                }

                foreach (string SourceSubDir in SubDirs)
                {
                    string OnlySubSourceDirectoryName = Path.GetFileName(SourceSubDir);
                    string DestSubDir = DestDir + "\\" + OnlySubSourceDirectoryName;

                    CopyDirectory(SourceSubDir, DestSubDir);
                }
            }
        }


        // check if the current file should be copied or omitted becasue not included
        private bool IsFileToBeOmittedBecauseNotIncluded(string PureName)
        {
            // Exit this function and return false if it's not required to exclude unwanted files
            if (IncludeAllFiles)
            {
                return false;
            }


            // Go through all include filters to find out if the file is allowed to be copied
            foreach (string oneIncludeFilter in IncludeFiles)
            {
                if (FilenameMatchesPattern(PureName, oneIncludeFilter))
                {
                    // go out of this loop and return false to indicate that the file should be copied
                    return false;
                }
            }


            // if we reach this part of the function, the check of the filter list is true
            // and the file is ommitted
            return true;
        }


        // check if the current file should be copied or omitted becasue excluded
        private bool IsFileToBeOmittedBecauseExcluded(string PureName)
        {
            // Exit this function if we don't care about this rule
            if (ExcludeNoFiles)
            {
                return false;
            }


            // Go through all exclude filters to find out if the file is omitted
            foreach (string oneExcludeFilter in ExcludeFiles)
            {
                if (FilenameMatchesPattern(PureName, oneExcludeFilter))
                {
                    return true;
                }
            }


            // if we reach this part of the function, the check of the filter list is negative
            // and the file is not omitted
            return false;
        }


        // check if the current file should be copied or omitted becasue yet existent in destination
        private bool IsFileToBeOmittedBecauseExisting(string DestFileName)
        {
            // Exit this function if we don't care about this rule
            if (!DestMissing)
            {
                return false;
            }


            // Exit this function if the file does not exist
            if (!System.IO.File.Exists(DestFileName))
            {
                return false;
            }


            return true;
        }


        // check if the current file should be copied or omitted becasue yet existent in destination and not newer
        private bool IsFileToBeOmittedBecauseExistingAndNotNewer(string SourceFileName, string DestFileName)
        {
            // Exit this function if we don't care about this rule
            if (!NewerOrDestMissing)
            {
                return false;
            }


            // Exit this function if the file does not exist
            if (!System.IO.File.Exists(DestFileName))
            {
                return false;
            }


            // Exit this function if the source file is newer
            System.DateTime SourceFileDate = System.IO.File.GetLastWriteTime(SourceFileName);
            System.DateTime DestFileDate = System.IO.File.GetLastWriteTime(DestFileName);
            // Only a strictly later source time triggers a copy; equal timestamps count as not
            // newer. GetLastWriteTime returns local time.
            if (SourceFileDate > DestFileDate)
            {
                return false;
            }

            return true;
        }


        // Test a filnameagainst a wildcard pattern using regular expressions.
        private bool FilenameMatchesPattern(string filename, string pattern)
        {
            StringBuilder sb = new StringBuilder(pattern);

            // Runs of "?*", "*?" and "**" are collapsed to one "*" before translation, so "a?*b"
            // is treated like "a*b"; a "?" next to a "*" then no longer requires one character.
            // Each loop repeats until no pair is left, because one pass can create a new pair.
            while (sb.ToString().IndexOf("?*") != -1)
            {
                sb.Replace("?*", "*");
            }
            while (sb.ToString().IndexOf("*?") != -1)
            {
                sb.Replace("*?", "*");
            }
            while (sb.ToString().IndexOf("**") != -1)
            {
                sb.Replace("**", "*");
            }


            // If filter is only "*" then use a special regular expression
            // that lets extensions without dots
            if (sb.ToString().Equals("*"))
            {
                pattern = ".*";

            }
            else
            {
                // The whole filter is escaped first, so characters such as ".", "+" or "(" match
                // only themselves; then the escaped "*" and "?" become wildcards again.
                sb = new StringBuilder(Regex.Escape(sb.ToString()));
                sb.Replace("\\*", ".*");
                sb.Replace("\\?", ".");

                // add a "box" around the string to let the pattern match only the complete filename
                sb.Insert(0, "^");
                sb.Append("$");

                pattern = sb.ToString();
            }


            // A new Regex is built for every file and every filter.
            Regex reg = new Regex(pattern, RegexOptions.IgnoreCase);

            return reg.IsMatch(filename);
        }


        #endregion

    }
        



    // class to hold information about source and destination directory
    public class Directory
    {
        public string Source;        // Quelle
        public string Dest;        // Ziel
        
        public Directory(string Source, string Dest)
        {
            this.Source = Source;
            this.Dest = Dest;
        }


          // Creates an instance of this class using an XML node.
        public Directory(XmlDocument doc, XmlNode directoryNode)
        {
            XmlNode sourceNode = directoryNode.SelectSingleNode("source");
            XmlNode destNode = directoryNode.SelectSingleNode("dest");

            // Throws NullReferenceException if the "source" or "dest" child is missing, which
            // aborts LoadFromFile.
            Source = sourceNode.InnerText;
            Dest = destNode.InnerText;
        }


        // Create an XML node containing the information stored in this instance of the class.
        public XmlElement CreateXmlNode(XmlDocument doc)
        {
            XmlElement dirNode = doc.CreateElement(string.Empty, "dir", string.Empty);
            
            // source node
            XmlElement sourceNode = doc.CreateElement(string.Empty, "source", string.Empty);
            sourceNode.InnerText = this.Source;
            dirNode.AppendChild(sourceNode);

            // dest node            
            XmlElement destNode = doc.CreateElement(string.Empty, "dest", string.Empty);
            destNode.InnerText = this.Dest;
            dirNode.AppendChild(destNode);


            return dirNode;
        }
    }
    
    
    

    
    /// <summary>
    /// Keeps its own replacement set, separate from CopyCtl.ReplaceItems.
    /// </summary>
    public class Replacer
    {
        private NameValueCollection Items;

        public Replacer()
        {
            Items = new NameValueCollection();
            Items.Add("Z:", "G:");
            Items.Add("XXXXX", "XXXXX");
        }

        public void Clear()
        {
            // Starts a fresh collection instead of emptying the old one, so nothing else shares
            // its contents.
            Items = new NameValueCollection();
        }

        public string ReplaceItemsInString(string s)
        {
            foreach (string key in Items.AllKeys)
            {
                s = s.Replace(key, Items[key]);
            }

            return s;
        }

    }
}
