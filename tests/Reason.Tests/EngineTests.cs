using System;
using System.IO;
using Microsoft.Win32;
using Reason.rsEngine;
using Xunit;

namespace Reason.Tests
{
    public class EngineTests
    {
        [Fact]
        public void FileObjectReadsThePEHeaderOfABuiltAssemblyAndNotOfText()
        {
            string text = Path.GetTempFileName();
            try
            {
                File.WriteAllText(text, "MZ but no PE header");
                FileObject assembly = new FileObject(typeof(Manager).Assembly.Location);
                Assert.True(assembly.FilePE);
                Assert.Equal(40, assembly.SHA1.Length);
                Assert.False(new FileObject(text).FilePE);
            }
            finally { File.Delete(text); }
        }

        [Fact]
        public void ProgramEntryStaysEmptyWhileTheProductIsNotActivated()
        {
            const string root = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";
            string key = "ReasonTest" + Guid.NewGuid().ToString("N");
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(root + @"\" + key))
            {
                k.SetValue("DisplayName", "Test Program");
                k.SetValue("UninstallString", "\"C:\\Program Files\\Test\\uninstall.exe\" /S");
            }
            try
            {
                // No licence key is stored, and a stored one counts only once the vendor's API confirms it.
                ProgramsManager.Program program = new ProgramsManager.Program(Registry.CurrentUser, root, key);
                Assert.Equal("", program.DisplayName);
                Assert.Equal("", program.UninstallFilePath);
            }
            finally { Registry.CurrentUser.DeleteSubKeyTree(root + @"\" + key); }
        }
    }
}
