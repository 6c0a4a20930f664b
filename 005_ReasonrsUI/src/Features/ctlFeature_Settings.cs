using System;
using System.Drawing;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUI.Managers;
using Reason.rsUICtls.CommonControls;

namespace Reason.rsUI.Features
{
    /// <summary>
    /// The settings area: a side menu of its pages (General, Scanning, Appearance, Additional) and the page
    /// chosen, one at a time, beside it. A request for a page the area does not hold opens General.
    /// </summary>
    internal class ctlFeature_Settings : UserControl
    {
        internal frmMain.Features LoadedFeature;
        internal Control LoadedFeatureControl;

        private readonly Reason.rsUICtls.BaseControls.Panel panelNav = new Reason.rsUICtls.BaseControls.Panel();
        private readonly Reason.rsUICtls.BaseControls.Panel panelFeature = new Reason.rsUICtls.BaseControls.Panel();
        private readonly FeatureNavSep featureNavSepSettings = new FeatureNavSep();
        private readonly FeatureNav featureNavGeneral = new FeatureNav(), featureNavScanning = new FeatureNav(),
            featureNavAppearance = new FeatureNav(), featureNavAdditional = new FeatureNav();

        internal ctlFeature_Settings(frmMain.Features Load)
        {
            try
            {
                DoubleBuffered = true;
                BackColor = Color.White;
                Size = new Size(755, 437);
                panelFeature.Dock = DockStyle.Fill;
                panelNav.Dock = DockStyle.Left;
                panelNav.Width = 180;
                panelNav.Paint += panelNav_Paint;
                featureNavSepSettings.displayName = LanguageManager.GetString("UI_INTERFACE_NAV_SETTINGS", "Settings").ToUpper();
                featureNavSepSettings.Dock = DockStyle.Top;
                featureNavSepSettings.Height = 35;
                addNav(featureNavGeneral, "UI_INTERFACE_SETTINGS_NAV_GENERAL", "General", frmMain.Features.Settings_General);
                addNav(featureNavScanning, "UI_INTERFACE_SETTINGS_NAV_SCANNING", "Scanning", frmMain.Features.Settings_Scanning);
                addNav(featureNavAppearance, "UI_INTERFACE_SETTINGS_NAV_APPEARANCE", "Appearance", frmMain.Features.Settings_Appearance);
                addNav(featureNavAdditional, "UI_INTERFACE_SETTINGS_NAV_ADDITIONAL", "Additional", frmMain.Features.Settings_Additional);
                panelNav.Controls.Add(featureNavSepSettings);
                Controls.Add(panelFeature);
                Controls.Add(panelNav);

                LoadFeature(Load);
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "ctlFeature_Settings", "ctlFeature_Settings", "", ex);
            }
        }

        /// <summary>Entries dock to the top in reverse z-order: each one brought to the front goes below those before it.</summary>
        private void addNav(FeatureNav nav, string key, string name, frmMain.Features feature)
        {
            nav.DisplayName = LanguageManager.GetString(key, name);
            nav.Dock = DockStyle.Top;
            nav.Height = 50;
            nav.Click += (s, e) => LoadFeature(feature);
            panelNav.Controls.Add(nav);
            nav.BringToFront();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && LoadedFeatureControl != null)
                {
                    LoadedFeatureControl.Dispose();
                    LoadedFeatureControl = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "ctlFeature_Settings", "Dispose", "", ex);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        internal void LoadFeature(frmMain.Features Load)
        {
            LoadFeatureForce(Load, false);
        }

        /// <summary>Shows the page; the page already showing is rebuilt only with force.</summary>
        internal void LoadFeatureForce(frmMain.Features Load, bool force)
        {
            try
            {
                if (Load != frmMain.Features.Settings_Scanning && Load != frmMain.Features.Settings_Appearance && Load != frmMain.Features.Settings_Additional)
                    Load = frmMain.Features.Settings_General;
                if (Load == LoadedFeature && !force && LoadedFeatureControl != null)
                    return;

                if (LoadedFeatureControl != null && !LoadedFeatureControl.IsDisposed)
                {
                    LoadedFeatureControl.Dispose();
                    LoadedFeatureControl = null;
                }

                Cursor = Cursors.WaitCursor;
                featureNavGeneral.Active = Load == frmMain.Features.Settings_General;
                featureNavScanning.Active = Load == frmMain.Features.Settings_Scanning;
                featureNavAppearance.Active = Load == frmMain.Features.Settings_Appearance;
                featureNavAdditional.Active = Load == frmMain.Features.Settings_Additional;

                switch (Load)
                {
                    case frmMain.Features.Settings_Scanning: LoadedFeatureControl = new ctlFeature_Settings_Scanning(); break;
                    case frmMain.Features.Settings_Appearance: LoadedFeatureControl = new ctlFeature_Settings_Appearance(); break;
                    case frmMain.Features.Settings_Additional: LoadedFeatureControl = new ctlFeature_Settings_Additional(); break;
                    default: LoadedFeatureControl = new ctlFeature_Settings_General(); break;
                }

                LoadedFeatureControl.Dock = DockStyle.Fill;
                panelFeature.Controls.Add(LoadedFeatureControl);
                LoadedFeature = Load;
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "ctlFeature_Settings", "LoadFeatureForce", "", ex);
            }
        }

        /// <summary>The same soft three-line divider the other areas draw beside their menu.</summary>
        private void panelNav_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                int[] greys = { 230, 236, 246 };
                for (int i = 0; i < greys.Length; i++)
                    using (Pen pen = new Pen(Color.FromArgb(greys[i], greys[i], greys[i]), 1))
                        e.Graphics.DrawLine(pen, panelNav.Width - 1 - i, 0, panelNav.Width - 1 - i, panelNav.Height - 1);
            }
            catch { }
        }
    }
}
