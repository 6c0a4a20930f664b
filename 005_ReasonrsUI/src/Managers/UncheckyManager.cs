using System;
using System.IO;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;

namespace Reason.rsUI.Managers
{
    /// <summary>Unchecky, the tool that unticks unwanted offers in installers: the program starts it when it is installed.</summary>
    internal static class UncheckyManager
    {
        internal static string UncheckyPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Unchecky", "Unchecky.exe");

        /// <summary>Starts Unchecky in the background, unless it is switched off or not installed.</summary>
        internal static void Run()
        {
            if (ConfigurationManager.DisableUnchecky || !File.Exists(UncheckyPath)) return;
            ProcessesUtils.executeProcess(UncheckyPath, "", System.Diagnostics.ProcessWindowStyle.Hidden);
        }
    }
}
