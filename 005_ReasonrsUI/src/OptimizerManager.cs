/*
 * Scans fixed disk locations and the running processes, and gathers candidates into a list that
 * the caller owns; nothing here deletes a file or ends a process. Analysis walks several folder
 * groups in a set order and adds files or folders with their size in bytes, some of them filtered
 * by age and size. AnalysisMemory adds the IDs of processes whose working set passes a threshold.
 * Both methods report progress through the shared static DetailEvent delegate and bump the
 * caller's ref counter at each report, so handlers should be attached through AnalysisDetailEvent
 * before a scan starts.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using Microsoft.Win32;
using Reason.rsEngine.Utilities;

namespace Reason.rsUI
{
    internal class OptimizerManager
    {
        /// <summary>
        /// One scan result. Which fields carry meaning depends on ItemType: folder items use the
        /// path and size, and memory items use only the process ID.
        /// </summary>
        internal class OptimzerItem
        {
            internal enum ItemTypes
            {
                JunkFile            =1,
                JunkFolder          =2,
                MemorySupress       =3,
            }

            /// <summary>
            /// For JunkFile and JunkFolder, ItemString holds the full path and ItemLong the size in
            /// bytes. For MemorySupress, ItemInt holds the process ID, ItemString is empty and
            /// ItemLong is 0.
            /// </summary>
            internal ItemTypes ItemType;
            internal string ItemString = "";
            internal long ItemLong;
            internal long ItemInt;

            /// <summary>
            /// The int argument is widened into the long field ItemInt.
            /// </summary>
            internal OptimzerItem(ItemTypes itemType, string str, long lng, int integer)
            {
                ItemType = itemType;
                ItemString = str;
                ItemLong = lng;
                ItemInt = integer;
            }
        }

        internal delegate void DetailEventHandler(string detail, int percent);
        /// <summary>
        /// Holds every handler attached through AnalysisDetailEvent and is null while none is
        /// attached.
        /// </summary>
        private static DetailEventHandler DetailEvent;
        #region Events

        /// <summary>
        /// Adds and removes handlers without a lock, so threads can subscribe while a scan is
        /// raising events.
        /// </summary>
        internal static event DetailEventHandler AnalysisDetailEvent
        {
            add
            {
                DetailEventHandler handler2;
                DetailEventHandler item = DetailEvent;
                do
                {
                    handler2 = item;
                    DetailEventHandler handler3 = (DetailEventHandler)Delegate.Combine(handler2, value);
                    // The swap succeeds only if DetailEvent still equals the value read into
                    // handler2. If another thread changed it in between, the loop retries with the
                    // newer delegate, so no concurrent subscription is lost.
                    item = System.Threading.Interlocked.CompareExchange<DetailEventHandler>(ref DetailEvent, handler3, handler2);
                }
                while (item != handler2);
            }
            remove
            {
                DetailEventHandler handler2;
                DetailEventHandler item = DetailEvent;
                do
                {
                    handler2 = item;
                    DetailEventHandler handler3 = (DetailEventHandler)Delegate.Remove(handler2, value);
                    item = System.Threading.Interlocked.CompareExchange<DetailEventHandler>(ref DetailEvent, handler3, handler2);
                }
                while (item != handler2);
            }
        }
        #endregion
        /// <summary>
        /// Appends to to_be_deleted and never clears it, so results from earlier calls stay in the
        /// list. With a subscriber attached, each call raises nine progress reports and so adds 9
        /// to percent_progress. Errors from the directory listings outside the per-file try blocks
        /// are not caught here and reach the caller.
        /// </summary>
        internal static void Analysis(ref List<OptimzerItem> to_be_deleted, ref int percent_progress)
        {
            // The counter is incremented only inside this check, so with no subscriber
            // percent_progress is left unchanged. The same holds at every later report.
            if (DetailEvent != null)
                DetailEvent("", ++percent_progress);
            // A short pause after each stage keeps the progress steps visible.
            Thread.Sleep(50);
            // Windows folder
            {
                string windows_path = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
                if (System.IO.Directory.Exists(windows_path))
                {
                    // Searches only the top level of the Windows folder, not its subfolders.
                    string[] junk_fichiers = System.IO.Directory.GetFiles(windows_path, "*.tmp", System.IO.SearchOption.TopDirectoryOnly);
                    foreach (string junk_fichier in junk_fichiers)
                    {
                        if (junk_fichier.ToLower() != "")
                            to_be_deleted.Add(new OptimzerItem(OptimzerItem.ItemTypes.JunkFile, junk_fichier, new FileInfo(junk_fichier).Length, 0));
                    }
                }
                if (DetailEvent != null)
                    DetailEvent("", ++percent_progress);
                Thread.Sleep(50);
            }
            // Various known folder
            {
                string[] junk_paths = 
                { 
                    System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), ""),
                    System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "temp")
                };
                foreach(string junk_path in junk_paths)
                {
                    if (System.IO.Directory.Exists(junk_path))
                    {
                        // Searches recursively, and each of the two paths raises its own progress
                        // report.
                        string[] junk_fichiers = System.IO.Directory.GetFiles(junk_path, "*.tmp", System.IO.SearchOption.AllDirectories);
                        foreach (string junk_fichier in junk_fichiers)
                        {
                            to_be_deleted.Add(new OptimzerItem(OptimzerItem.ItemTypes.JunkFile, junk_fichier, new FileInfo(junk_fichier).Length, 0));
                        }
                    }
                    if (DetailEvent != null)
                        DetailEvent("", ++percent_progress);
                    Thread.Sleep(50);
                }
            }
            // Registered file
            {
                // Environment variables in the stored value are expanded. Convert.ToString turns a
                // null registry result into an empty string, which fails File.Exists and selects
                // the fallback path.
                string registered_path = Environment.ExpandEnvironmentVariables(Convert.ToString(RegistryUtils.GetRegistryValue(Registry.LocalMachine, "", "")));
                if (!File.Exists(registered_path))
                    registered_path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "");
                if (File.Exists(registered_path))
                {
                    FileInfo fi = new FileInfo(registered_path);
                    // Age is taken from local-time ticks on both sides. For example, a file last
                    // written 8 days ago gives TotalDays of about 8.
                    TimeSpan j_xxx = new TimeSpan(DateTime.Now.Ticks - fi.LastWriteTime.Ticks);
                    // The file is added only if it is older than 7 days and larger than 10,485,760
                    // bytes (10 × 1024 × 1024).
                    if (j_xxx.TotalDays > 7.0 && fi.Length > 10485760)
                        to_be_deleted.Add(new OptimzerItem(OptimzerItem.ItemTypes.JunkFile, registered_path, fi.Length, 0));
                }
                if (DetailEvent != null)
                    DetailEvent("", ++percent_progress);
                Thread.Sleep(50);
            }
            // Local Application Temporary folder
            {
                List<string> junk_folders = new List<string>();
                junk_folders.Add(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Temp"));
                junk_folders.Add(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Temp"));
                foreach (string junk_folder in junk_folders)
                {
                    if (!Directory.Exists(junk_folder))
                        continue;
                    FileInfo[] junk_files = new DirectoryInfo(junk_folder).GetFiles("*.*", SearchOption.AllDirectories);
                    if (junk_files.Length > 0)
                        foreach (FileInfo fi in junk_files)
                        {
                            // A file that fails while its attributes are read is skipped, and the
                            // scan moves on to the rest of the folder.
                            try
                            {
                                TimeSpan j_xxx = new TimeSpan(DateTime.Now.Ticks - fi.LastWriteTime.Ticks);
                                // The cutoff here is more than 7 days old and more than 2,485,760
                                // bytes, which is a lower size limit than in the registered-file
                                // stage.
                                if (j_xxx.TotalDays > 7.0 && fi.Length > 2485760)
                                    to_be_deleted.Add(new OptimzerItem(OptimzerItem.ItemTypes.JunkFile, fi.FullName, fi.Length, 0));

                            }
                            catch
                            {

                            }
                        }
                }
                if (DetailEvent != null)
                    DetailEvent("", ++percent_progress);
                Thread.Sleep(50);
            }
            // Internet cache folder
            {
                List<string> junk_folders = new List<string>();
                junk_folders.Add(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Microsoft\Windows\Temporary Internet Files"));
                junk_folders.Add(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Microsoft\Windows\Temporary Internet Files"));
                foreach (string junk_folder in junk_folders)
                {
                    if (!Directory.Exists(junk_folder))
                        continue;
                    FileInfo[] junk_files = new DirectoryInfo(junk_folder).GetFiles("*.*", SearchOption.AllDirectories);
                    if (junk_files.Length > 0)
                        foreach (FileInfo fi in junk_files)
                        {
                            try
                            {
                                TimeSpan j_xxx = new TimeSpan(DateTime.Now.Ticks - fi.LastWriteTime.Ticks);
                                // Same age rule as the temp stage, with a size cutoff of 1,485,760
                                // bytes.
                                if (j_xxx.TotalDays > 7.0 && fi.Length > 1485760)
                                    to_be_deleted.Add(new OptimzerItem(OptimzerItem.ItemTypes.JunkFile, fi.FullName, fi.Length, 0));

                            }
                            catch
                            {

                            }
                        }
                }
                // No pause follows this report or any later one.
                if (DetailEvent != null)
                    DetailEvent("", ++percent_progress);
            }
            // Temporary folder
            {
                string temp_path = Path.GetTempPath();
                if (System.IO.Directory.Exists(temp_path))
                {
                    // Every file under the user temp path is added whatever its age or size,
                    // except paths that contain "firefox.exe" in any letter case.
                    string[] junk_fichiers = System.IO.Directory.GetFiles(temp_path, "*", System.IO.SearchOption.AllDirectories);
                    foreach (string junk_fichier in junk_fichiers)
                    {
                        if (junk_fichier.ToLower().Contains("firefox.exe"))
                            continue;
                        to_be_deleted.Add(new OptimzerItem(OptimzerItem.ItemTypes.JunkFile, junk_fichier, new FileInfo(junk_fichier).Length, 0));
                    }
                    // Every subfolder at any depth is also added as a JunkFolder, with its size
                    // computed recursively by GetDirectorySize. Paths ending in "iexplore.exe" or
                    // containing "firefox.exe" are skipped.
                    string[] junk_dossiers = System.IO.Directory.GetDirectories(temp_path, "*", System.IO.SearchOption.AllDirectories);
                    foreach (string junk_dossier in junk_dossiers)
                    {
                        if (junk_dossier.ToLower().EndsWith("iexplore.exe"))
                            continue;
                        if (junk_dossier.ToLower().Contains("firefox.exe"))
                            continue;
                        to_be_deleted.Add(new OptimzerItem(OptimzerItem.ItemTypes.JunkFolder, junk_dossier, FileSystemUtils.GetDirectorySize(junk_dossier, System.IO.SearchOption.AllDirectories), 0));
                    }
                }
                if (DetailEvent != null)
                    DetailEvent("", ++percent_progress);
            }
            // Specific folder
            {
                string windows_specific_path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), @"GTA San Andreas User Files");
                if (System.IO.Directory.Exists(windows_specific_path))
                {
                    // Files are taken only from the top level, while subfolders are listed at
                    // every depth, and each subfolder carries its own recursive size.
                    string[] junk_fichiers = System.IO.Directory.GetFiles(windows_specific_path);
                    foreach (string junk_fichier in junk_fichiers)
                        to_be_deleted.Add(new OptimzerItem(OptimzerItem.ItemTypes.JunkFile, junk_fichier, new FileInfo(junk_fichier).Length, 0));
                    string[] junk_dossiers = System.IO.Directory.GetDirectories(windows_specific_path, "*", System.IO.SearchOption.AllDirectories);
                    foreach (string junk_dossier in junk_dossiers)
                        to_be_deleted.Add(new OptimzerItem(OptimzerItem.ItemTypes.JunkFolder, junk_dossier, FileSystemUtils.GetDirectorySize(junk_dossier, System.IO.SearchOption.AllDirectories), 0));
                }
                if (DetailEvent != null)
                    DetailEvent("", ++percent_progress);

                // Only the top-level files of this folder are added. Its subfolders are not
                // listed, and this last step raises no progress report.
                string max_minus_un_path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"GTA San Andreas User Files");
                if(System.IO.Directory.Exists(max_minus_un_path))
                {
                    string[] junk_fichiers = System.IO.Directory.GetFiles(max_minus_un_path);
                    foreach (string junk_fichier in junk_fichiers)
                    {
                        to_be_deleted.Add(new OptimzerItem(OptimzerItem.ItemTypes.JunkFile, junk_fichier, new FileInfo(junk_fichier).Length, 0));
                    }
                }
            }
        }
        /// <summary>
        /// Adds one MemorySupress item per matching process, using its PID, and raises two progress
        /// reports when a subscriber is attached. Errors on a single process are swallowed, so that
        /// process is simply left out of the results.
        /// </summary>
        internal static void AnalysisMemory(ref List<OptimzerItem> to_be_deleted, ref int percent_progress)
        {
            if (DetailEvent != null)
                DetailEvent("", ++percent_progress);
            Thread.Sleep(50);
            // 200 × 1024 × 1024 = 209,715,200 and 300 × 1024 × 1024 = 314,572,800 bytes. Both
            // products fit in int before they are widened to long.
            long maybe_above_size = 200 * 1024 * 1024;
            long not_above_size = 300 * 1024 * 1024;
            List<string> exception_list = new List<string>();
            exception_list.Add(@"msmpeng.exe");
            exception_list.Add("NPFMntor");
            exception_list.Add(@"svchost.exe");
            exception_list.Add("");
            exception_list.Add("");
            exception_list.Add("");
            exception_list.Add("");
            exception_list.Add("");
            exception_list.Add("");


            // Each process object is disposed in the finally block, whether the check succeeds or
            // throws.
            foreach (var p in Reason.rsEngine.Utilities.ProcessesUtils.getProcessesEx())
            {
                try
                {
                    // The application's own process is never added.
                    if (Reason.rsEngine.Manager.CurrentPID != p.Id)
                    {
                        // Listed names qualify above the lower threshold, and any process
                        // qualifies above the higher one. For example, svchost.exe at 250 MB
                        // matches through the list, while another process at 250 MB does not match
                        // until it passes 300 MB. The comparison uses the lowercased ProcessName.
                        if ((p.WorkingSet64 > maybe_above_size && exception_list.Contains(p.ProcessName.ToLower())) || p.WorkingSet64 > not_above_size)
                            to_be_deleted.Add(new OptimzerItem(OptimzerItem.ItemTypes.MemorySupress, "", 0, p.Id));
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    p.Dispose();
                }
            }
            if (DetailEvent != null)
                DetailEvent("", ++percent_progress);
        }
    }
}
