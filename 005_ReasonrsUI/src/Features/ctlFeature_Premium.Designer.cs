using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Reason.rsUI.Features
{
    public class ctlFeature_Premium : UserControl
    {
        internal frmMain.Features LoadedFeature;
        internal Control LoadedFeatureControl = null;
        private Reason.rsUICtls.ToolTip toolTip = new Reason.rsUICtls.ToolTip();
        private System.ComponentModel.IContainer components = null;
        private Reason.rsUICtls.PictureBox separatorNavRight;
        private Reason.rsUICtls.LinkLabel lnkToolsRemediation;
        private Reason.rsUICtls.LinkLabel lnkToolsBrowsers;
        private Reason.rsUICtls.Panel panelFeature;
        private System.Windows.Forms.Label lblHeader;
        private Reason.rsUICtls.LinkLabel lnkToolsPrograms;
        private Reason.rsUICtls.Panel panelNav;
        private Reason.rsUICtls.LinkLabel lnkToolsStartups;

        internal ctlFeature_Premium(frmMain.Features feature)
        {
            try
            {
                this.DoubleBuffered = true;
                InitializeComponent();

                this.panelNav.BackColor = Reason.rsUICtls.ColorTable.ColorSideNavBackDefault;
                this.separatorNavRight.BackColor = Reason.rsUICtls.ColorTable.ColorSeparatorDefault;
                this.lblHeader.Font = Program.oResourceManager.zg8VwFkudO();
                this.lblHeader.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceSideNavHeaderDefault;

                this.lnkToolsStartups.Font = Program.oResourceManager.Xt2VJccIoh();
                this.lnkToolsStartups.LinkColor = Reason.rsUICtls.ColorTable.ColorFaceSideNavItemDefault;
                this.lnkToolsStartups.ActiveLinkColor = Reason.rsUICtls.ColorTable.ColorFaceSideNavItemActiveDefault;
                toolTip.SetToolTip(lnkToolsStartups, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(38810));

                this.lnkToolsPrograms.Font = Program.oResourceManager.Xt2VJccIoh();
                this.lnkToolsPrograms.LinkColor = Reason.rsUICtls.ColorTable.ColorFaceSideNavItemDefault;
                this.lnkToolsPrograms.ActiveLinkColor = Reason.rsUICtls.ColorTable.ColorFaceSideNavItemActiveDefault;
                toolTip.SetToolTip(lnkToolsPrograms, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(38920));

                this.lnkToolsBrowsers.Font = Program.oResourceManager.Xt2VJccIoh();
                this.lnkToolsBrowsers.LinkColor = Reason.rsUICtls.ColorTable.ColorFaceSideNavItemDefault;
                this.lnkToolsBrowsers.ActiveLinkColor = Reason.rsUICtls.ColorTable.ColorFaceSideNavItemActiveDefault;
                toolTip.SetToolTip(lnkToolsBrowsers, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(38984));

                this.lnkToolsRemediation.Font = Program.oResourceManager.Xt2VJccIoh();
                this.lnkToolsRemediation.LinkColor = Reason.rsUICtls.ColorTable.ColorFaceSideNavItemDefault;
                this.lnkToolsRemediation.ActiveLinkColor = Reason.rsUICtls.ColorTable.ColorFaceSideNavItemActiveDefault;
                toolTip.SetToolTip(lnkToolsRemediation, X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39114));

                if (feature == default(frmMain.Features))
                {
                    string lastFeature = Reason.rsEngine.Settings.getSettingString(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39310));

                    if (lastFeature == frmMain.Features.Tool_Programs.ToString())
                        feature = frmMain.Features.Tool_Programs;
                    else if (lastFeature == frmMain.Features.Tool_Browsers.ToString())
                        feature = frmMain.Features.Tool_Browsers;
                    else if (lastFeature == frmMain.Features.Tool_Startups.ToString())
                        feature = frmMain.Features.Tool_Startups;
                    else if (lastFeature == frmMain.Features.Tool_Remediation.ToString())
                        feature = frmMain.Features.Tool_Remediation;
                    else if (lastFeature == frmMain.Features.Tool_DiagnosticScan.ToString())
                        feature = frmMain.Features.Tool_DiagnosticScan;
                }

                if (feature == default(frmMain.Features))
                {
                    feature = frmMain.Features.Tool_Programs;
                }

                LoadFeature(feature);
            }
            catch (Exception ex) { Reason.rsEngine.LogManager.logError(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(874), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39326), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39326), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(1346), ex); }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    if (this.LoadedFeatureControl != null)
                    {
                        this.LoadedFeatureControl.Dispose();
                        this.LoadedFeatureControl = null;
                    }
                    if (toolTip != null)
                    {
                        toolTip.Dispose();
                        toolTip = null;
                    }
                }
            }
            catch (Exception ex) { Reason.rsEngine.LogManager.logError(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(874), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39326), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(3040), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(1346), ex); }
            finally
            {
                // Call the base class Dispose method
                base.Dispose(disposing);
            }
        }

        private void LoadFeature(frmMain.Features a)
        {
            try
            {
                if (a == LoadedFeature) return;

                this.Cursor = Cursors.WaitCursor;

                if (LoadedFeatureControl != null && !LoadedFeatureControl.IsDisposed)
                {
                    LoadedFeatureControl.Dispose();
                    LoadedFeatureControl = null;
                }

                lnkToolsStartups.LinkColor = Reason.rsUICtls.ColorTable.ColorFaceSideNavItemDefault;
                lnkToolsStartups.Font = Program.oResourceManager.Xt2VJccIoh();
                lnkToolsPrograms.LinkColor = Reason.rsUICtls.ColorTable.ColorFaceSideNavItemDefault;
                lnkToolsPrograms.Font = Program.oResourceManager.Xt2VJccIoh();
                lnkToolsBrowsers.LinkColor = Reason.rsUICtls.ColorTable.ColorFaceSideNavItemDefault;
                lnkToolsBrowsers.Font = Program.oResourceManager.Xt2VJccIoh();
                lnkToolsRemediation.LinkColor = Reason.rsUICtls.ColorTable.ColorFaceSideNavItemDefault;
                lnkToolsRemediation.Font = Program.oResourceManager.Xt2VJccIoh();

                ((frmMain)Program.ofrmMain).xBXjotDxhX(LoadedFeature, null);

                switch (a)
                {
                    case frmMain.Features.Tool_Startups:
                        lnkToolsStartups.Font = Program.oResourceManager.vhaVb38VZ2();
                        lnkToolsStartups.LinkColor = Reason.rsUICtls.ColorTable.ColorFaceSideNavItemActiveDefault;
                        LoadedFeatureControl = new ctlFeature_Tool_Startups();
                        break;

                    case frmMain.Features.Tool_Programs:
                        lnkToolsPrograms.Font = Program.oResourceManager.vhaVb38VZ2();
                        lnkToolsPrograms.LinkColor = Reason.rsUICtls.ColorTable.ColorFaceSideNavItemActiveDefault;
                        LoadedFeatureControl = new ctlFeature_Tool_Programs();
                        break;

                    case frmMain.Features.Tool_Browsers:
                        lnkToolsBrowsers.Font = Program.oResourceManager.vhaVb38VZ2();
                        lnkToolsBrowsers.LinkColor = Reason.rsUICtls.ColorTable.ColorFaceSideNavItemActiveDefault;
                        LoadedFeatureControl = new ctlFeature_Tool_Browsers();
                        break;

                    case frmMain.Features.Tool_Remediation:
                        lnkToolsRemediation.Font = Program.oResourceManager.vhaVb38VZ2();
                        lnkToolsRemediation.LinkColor = Reason.rsUICtls.ColorTable.ColorFaceSideNavItemActiveDefault;
                        LoadedFeatureControl = new ctlFeature_Tool_Remediation();
                        break;

                    default:
                        break;
                }

                LoadedFeatureControl.Dock = DockStyle.Fill;
                panelFeature.Controls.Add(LoadedFeatureControl);
                LoadedFeature = a;
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex) { Reason.rsEngine.LogManager.logError(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(874), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39326), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(35524), X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(1346), ex); }
        }

        private void lnkToolsStartups_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            ((frmMain)Program.ofrmMain).z98J5XOxFs(frmMain.Features.Tool_Startups, null);
            Reason.rsEngine.Settings.setSetting(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39310), frmMain.Features.Tool_Startups.ToString());
        }

        private void lnkToolsPrograms_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            ((frmMain)Program.ofrmMain).z98J5XOxFs(frmMain.Features.Tool_Programs, null);
            Reason.rsEngine.Settings.setSetting(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39310), frmMain.Features.Tool_Programs.ToString());
        }

        private void lnkToolsBrowsers_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            ((frmMain)Program.ofrmMain).z98J5XOxFs(frmMain.Features.Tool_Browsers, null);
            Reason.rsEngine.Settings.setSetting(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39310), frmMain.Features.Tool_Browsers.ToString());
        }

        private void lnkToolsRemediation_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            ((frmMain)Program.ofrmMain).z98J5XOxFs(frmMain.Features.Tool_Remediation, null);
            Reason.rsEngine.Settings.setSetting(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39310), frmMain.Features.Tool_Remediation.ToString());
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.separatorNavRight = new Reason.rsUICtls.PictureBox();
            this.lnkToolsRemediation = new Reason.rsUICtls.LinkLabel();
            this.lnkToolsBrowsers = new Reason.rsUICtls.LinkLabel();
            this.panelFeature = new Reason.rsUICtls.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lnkToolsPrograms = new Reason.rsUICtls.LinkLabel();
            this.panelNav = new Reason.rsUICtls.Panel();
            this.lnkToolsStartups = new Reason.rsUICtls.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.separatorNavRight)).BeginInit();
            this.panelNav.SuspendLayout();
            this.SuspendLayout();
            this.separatorNavRight.Dock = DockStyle.Right;
            this.separatorNavRight.Location = new System.Drawing.Point(179, 0);
            this.separatorNavRight.Name = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(35598);
            this.separatorNavRight.Size = new System.Drawing.Size(1, 380);
            this.separatorNavRight.TabIndex = 6;
            this.separatorNavRight.TabStop = false;
            this.lnkToolsRemediation.ActiveLinkColor = System.Drawing.Color.White;
            this.lnkToolsRemediation.AutoSize = true;
            this.lnkToolsRemediation.BackColor = System.Drawing.Color.Transparent;
            this.lnkToolsRemediation.DisabledLinkColor = System.Drawing.Color.White;
            this.lnkToolsRemediation.ForeColor = System.Drawing.Color.White;
            this.lnkToolsRemediation.LinkBehavior = LinkBehavior.HoverUnderline;
            this.lnkToolsRemediation.LinkColor = System.Drawing.Color.Black;
            this.lnkToolsRemediation.Location = new System.Drawing.Point(19, 147);
            this.lnkToolsRemediation.Name = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39362);
            this.lnkToolsRemediation.Size = new System.Drawing.Size(29, 13);
            this.lnkToolsRemediation.TabIndex = 5;
            this.lnkToolsRemediation.TabStop = true;
            this.lnkToolsRemediation.Text = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39404);
            this.lnkToolsRemediation.VisitedLinkColor = System.Drawing.Color.White;
            this.lnkToolsBrowsers.ActiveLinkColor = System.Drawing.Color.White;
            this.lnkToolsBrowsers.AutoSize = true;
            this.lnkToolsBrowsers.BackColor = System.Drawing.Color.Transparent;
            this.lnkToolsBrowsers.DisabledLinkColor = System.Drawing.Color.White;
            this.lnkToolsBrowsers.ForeColor = System.Drawing.Color.White;
            this.lnkToolsBrowsers.LinkBehavior = LinkBehavior.HoverUnderline;
            this.lnkToolsBrowsers.LinkColor = System.Drawing.Color.Black;
            this.lnkToolsBrowsers.Location = new System.Drawing.Point(19, 119);
            this.lnkToolsBrowsers.Name = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39414);
            this.lnkToolsBrowsers.Size = new System.Drawing.Size(50, 13);
            this.lnkToolsBrowsers.TabIndex = 4;
            this.lnkToolsBrowsers.TabStop = true;
            this.lnkToolsBrowsers.Text = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39450);
            this.lnkToolsBrowsers.VisitedLinkColor = System.Drawing.Color.White;
            this.panelFeature.Dock = DockStyle.Fill;
            this.panelFeature.Location = new System.Drawing.Point(180, 0);
            this.panelFeature.Name = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(35550);
            this.panelFeature.Size = new System.Drawing.Size(600, 380);
            this.panelFeature.TabIndex = 11;
            this.lblHeader.AutoSize = true;
            this.lblHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblHeader.Font = new System.Drawing.Font(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(7280), 14f);
            this.lblHeader.ForeColor = System.Drawing.Color.Black;
            this.lblHeader.Location = new System.Drawing.Point(18, 26);
            this.lblHeader.Name = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(7300);
            this.lblHeader.Size = new System.Drawing.Size(96, 25);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39466);
            this.lnkToolsPrograms.ActiveLinkColor = System.Drawing.Color.White;
            this.lnkToolsPrograms.AutoSize = true;
            this.lnkToolsPrograms.BackColor = System.Drawing.Color.Transparent;
            this.lnkToolsPrograms.DisabledLinkColor = System.Drawing.Color.White;
            this.lnkToolsPrograms.ForeColor = System.Drawing.Color.White;
            this.lnkToolsPrograms.LinkBehavior = LinkBehavior.HoverUnderline;
            this.lnkToolsPrograms.LinkColor = System.Drawing.Color.Black;
            this.lnkToolsPrograms.Location = new System.Drawing.Point(19, 63);
            this.lnkToolsPrograms.Name = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39484);
            this.lnkToolsPrograms.Size = new System.Drawing.Size(57, 13);
            this.lnkToolsPrograms.TabIndex = 3;
            this.lnkToolsPrograms.TabStop = true;
            this.lnkToolsPrograms.Text = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39520);
            this.lnkToolsPrograms.VisitedLinkColor = System.Drawing.Color.White;
            this.panelNav.BackColor = System.Drawing.Color.White;
            this.panelNav.BackgroundImageLayout = ImageLayout.Stretch;
            this.panelNav.Controls.Add(this.separatorNavRight);
            this.panelNav.Controls.Add(this.lnkToolsRemediation);
            this.panelNav.Controls.Add(this.lblHeader);
            this.panelNav.Controls.Add(this.lnkToolsBrowsers);
            this.panelNav.Controls.Add(this.lnkToolsPrograms);
            this.panelNav.Controls.Add(this.lnkToolsStartups);
            this.panelNav.Dock = DockStyle.Left;
            this.panelNav.Location = new System.Drawing.Point(0, 0);
            this.panelNav.Name = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(35578);
            this.panelNav.Size = new System.Drawing.Size(180, 380);
            this.panelNav.TabIndex = 10;
            this.lnkToolsStartups.ActiveLinkColor = System.Drawing.Color.White;
            this.lnkToolsStartups.AutoSize = true;
            this.lnkToolsStartups.BackColor = System.Drawing.Color.Transparent;
            this.lnkToolsStartups.DisabledLinkColor = System.Drawing.Color.White;
            this.lnkToolsStartups.ForeColor = System.Drawing.Color.White;
            this.lnkToolsStartups.LinkBehavior = LinkBehavior.HoverUnderline;
            this.lnkToolsStartups.LinkColor = System.Drawing.Color.Black;
            this.lnkToolsStartups.Location = new System.Drawing.Point(19, 91);
            this.lnkToolsStartups.Name = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39538);
            this.lnkToolsStartups.Size = new System.Drawing.Size(120, 13);
            this.lnkToolsStartups.TabIndex = 2;
            this.lnkToolsStartups.TabStop = true;
            this.lnkToolsStartups.Text = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39574);
            this.lnkToolsStartups.VisitedLinkColor = System.Drawing.Color.White;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelFeature);
            this.Controls.Add(this.panelNav);
            this.Name = X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.T7RqwJxmx0(39610);
            this.Size = new System.Drawing.Size(780, 380);
            ((System.ComponentModel.ISupportInitialize)(this.separatorNavRight)).EndInit();
            this.panelNav.ResumeLayout(false);
            this.panelNav.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
