using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using Reason.rsEngine;
using Reason.rsUI;
using Xunit;

namespace Reason.Tests
{
    /// <summary>The desktop program's start: the main window Main opens, its pages, and the --reset switch.</summary>
    public class UIStartTests
    {
        [Fact]
        public void MainWindowOpensHomeAndLoadsEachTopNavigationPage()
        {
            // On the test's own thread: Mono's WinForms driver serves the thread that first used it.
            List<Exception> uiErrors = new List<Exception>();
            System.Threading.ThreadExceptionEventHandler onError = (s, e) => uiErrors.Add(e.Exception);
            Application.ThreadException += onError;
            frmMain form = new frmMain(frmMain.Features.Home, null, true, false);
            Program.ofrmMain = form;
            try
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal(frmMain.Features.Home, form.LoadedFeature);
                Assert.NotNull(form.LoadedFeatureControlHome);

                foreach (frmMain.Features page in new[] { frmMain.Features.ScanSelect, frmMain.Features.Reports, frmMain.Features.Applications,
                    frmMain.Features.Settings, frmMain.Features.Network, frmMain.Features.Home })
                {
                    form.LoadFeature(page, null, false);
                    Application.DoEvents();
                    // LoadFeature logs a failure and keeps the page it showed, so the page it records is the proof.
                    Assert.Equal(page, form.LoadedFeature);
                    Control shown = page == frmMain.Features.Home ? (Control)form.LoadedFeatureControlHome : form.LoadedFeatureControl;
                    Assert.True(shown != null && !shown.IsDisposed && shown.Visible, page + " shows no page");
                }
                Assert.Empty(uiErrors);
            }
            finally
            {
                Application.ThreadException -= onError;
                Program.ofrmMain = null;
                form.Dispose();
            }
        }

        [Fact]
        public void ResetDeletesTheSettingsAndEndsWithoutWindow()
        {
            Dictionary<string, object> saved = new Dictionary<string, object>();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Settings.REGISTRYROOT))
                foreach (string name in key.GetValueNames()) saved[name] = key.GetValue(name);
            try
            {
                Settings.setSetting("UIStartTestsMarker", "1");
                typeof(Program).GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { new[] { "--reset" } });
                Assert.Equal("", Settings.getSettingString("UIStartTestsMarker"));
                Assert.Null(Program.ofrmMain);
            }
            finally
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Settings.REGISTRYROOT))
                {
                    key.DeleteValue("UIStartTestsMarker", false);
                    foreach (KeyValuePair<string, object> value in saved) key.SetValue(value.Key, value.Value);
                }
            }
        }
    }
}
