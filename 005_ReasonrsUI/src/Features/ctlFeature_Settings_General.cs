/*
 * A WinForms settings page that shows and changes three things: whether the program runs at
 * startup, the two update preferences, and the shell context-menu entry. The constructor styles
 * and localizes the labels over the designer defaults, then CkDevStudioAlertPanelUpdate copies the
 * current state from Settings and AutomationManager into the controls. That runs before Load, so
 * the didload flag keeps the CheckedChanged handlers from writing those initial values back. After
 * Load, each change writes a setting or installs or removes menu entries, then shows a
 * notification. The startup toggle hands its slow work to a ClassSettingUpdate on the thread pool,
 * which re-enables the toggle through Invoke.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Reason.rsUI.Managers;
using Common = Reason.rsUI.Common;
using LanguageManager = Reason.rsUI.Managers.LanguageManager;
using ColorTable = Reason.rsUICtls.ColorTable;
using LogManager = Reason.rsEngine.LogManager;
using Settings = Reason.rsEngine.Settings;
using EventLogManager = Reason.rsUtils.EventLogManager;

namespace Reason.rsUI.Features
{
    internal class ctlFeature_Settings_General : UserControl
    {
        #region Forms Designer

        /// <summary>
        /// Runtime fonts, colours and localized text replace the designer values set in
        /// InitializeComponent, so InitializeComponent must run first. Any exception is logged and
        /// leaves the control partly styled rather than failing construction.
        /// </summary>
        internal ctlFeature_Settings_General()
        {
            try
            {
                DoubleBuffered = true;
                InitializeComponent();

                lblHeader.Font = ResourceManager.Font_Default_Header;
                lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblHeader.Text = LanguageManager.GetString("SETTINGS_HEADER1", "SETTINGS_HEADER2");
                panelAlert.BackColor = ColorTable.ColorRiskLight;
                lblAlert.Font = ResourceManager.Font_Default_Semibold;
                lblAlert.ForeColor = ColorTable.ColorRisk;
                lblAlert.Text = LanguageManager.GetString("STARTUP_ALERT1", "STARTUP_ALERT2");
                lblStartupHeader.Font = ResourceManager.Font_Default_Plus1_Semibold;
                lblStartupHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblStartupHeader.Text = LanguageManager.GetString("STARTUP_HEADER1", "STARTUP_HEADER2");
                lblStartupDetails.Font = ResourceManager.Font_Default;
                lblStartupDetails.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblStartupDetails.Text = LanguageManager.GetString("LBL_STARTUP1", "LBL_STARTUP2");
                ckStartup.Font = ResourceManager.Font_Default;
                ckStartup.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckStartup.Text = " " + LanguageManager.GetString("STARTUP_OPT1", "STARTUP_OPT2");
                // With AutoCheck off, clicking the toggle does not flip it by itself.
                // ckStartup_Click sets Checked instead, which is what lets it ask for confirmation
                // before turning startup off.
                ckStartup.AutoCheck = false;
                ckUpdatesSoftware.Font = ResourceManager.Font_Default;
                ckUpdatesSoftware.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckUpdatesSoftware.setImage(Properties.Resources.check);
                ckUpdatesSoftware.Text = LanguageManager.GetString("UPDATES_OPT1", "UPDATES_OPT2");
                ckUpdatesCritical.Font = ResourceManager.Font_Default;
                ckUpdatesCritical.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckUpdatesCritical.setImage(Properties.Resources.check);
                ckUpdatesCritical.Text = LanguageManager.GetString("UPDATES_OPT3", "UPDATES_OPT4");
                lblContextMenuHeader.Font = ResourceManager.Font_Default_Plus1_Semibold;
                lblContextMenuHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblContextMenuHeader.Text = LanguageManager.GetString("CONTEXT_HEADER1", "CONTEXT_HEADER2");
                lblContextMenuDetails.Font = ResourceManager.Font_Default;
                lblContextMenuDetails.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblContextMenuDetails.Text = LanguageManager.GetString("LBL_CONTEXT1", "LBL_CONTEXT2");
                ckContextMenu.Font = ResourceManager.Font_Default;
                ckContextMenu.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckContextMenu.setImage(Properties.Resources.check);
                ckContextMenu.Text = LanguageManager.GetString("CONTEXT_OPT1", "CONTEXT_OPT2");
                lblUpdatesHeader.Font = ResourceManager.Font_Default_Plus1_Semibold;
                lblUpdatesHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblUpdatesHeader.Text = LanguageManager.GetString("UPDATES_HEADER1", "UPDATES_HEADER2");

                // This runs before Load fires, while didload is still false, so the Checked
                // assignments it makes raise CheckedChanged without saving settings or touching
                // AutomationManager.
                CkDevStudioAlertPanelUpdate();
            }
            catch (Exception ex)
            {
                LogManager.logError("ctlFeature_Settings_General", "ctlFeature_Settings_General",
                    "ctlFeature_Settings_General", ex.Message, ex);
            }
        }

        /// <summary>
        /// Disposes the designer container and the lazily created animation manager. base.Dispose
        /// sits in finally, so it still runs if either of those throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
                if (animationManager != null)
                {
                    animationManager.Dispose();
                    animationManager = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("ctlFeature_Settings_General", "ctlFeature_Settings_General", "Dispose",
                    ex.Message, ex);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Designer layout. The Top-docked panels stack in reverse of the order they are added to
        /// panel1, so panelHeader, added last, sits at the top. Below it come panelAlert,
        /// panelAutorun, panelUpdates and panelContextMenus, matching their Y locations 20, 60,
        /// 108, 218 and 318. panelAlert starts hidden and is only shown through the animations.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlFeature_Settings_General));
            panel1 = new Reason.rsUICtls.BaseControls.Panel();
            panelContextMenus = new Reason.rsUICtls.BaseControls.Panel();
            lblContextMenuHeader = new Label();
            ckContextMenu = new Reason.rsUICtls.BaseControls.CheckBox();
            lblContextMenuDetails = new Label();
            panelUpdates = new Reason.rsUICtls.BaseControls.Panel();
            lblUpdatesHeader = new Label();
            ckUpdatesSoftware = new Reason.rsUICtls.BaseControls.CheckBox();
            ckUpdatesCritical = new Reason.rsUICtls.BaseControls.CheckBox();
            panelAutorun = new Reason.rsUICtls.BaseControls.Panel();
            ckStartup = new Reason.rsUICtls.BaseControls.Toggle();
            lblStartupHeader = new Label();
            lblStartupDetails = new Label();
            panelAlert = new Reason.rsUICtls.BaseControls.Panel();
            pictureBox1 = new Reason.rsUICtls.BaseControls.PictureBox();
            lblAlert = new Label();
            panelHeader = new Reason.rsUICtls.BaseControls.Panel();
            help = new Reason.rsUICtls.CommonControls.Help();
            lblHeader = new Label();
            panel1.SuspendLayout();
            panelContextMenus.SuspendLayout();
            panelUpdates.SuspendLayout();
            panelAutorun.SuspendLayout();
            panelAlert.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            panelHeader.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.AutoScroll = true;
            panel1.Controls.Add(panelContextMenus);
            panel1.Controls.Add(panelUpdates);
            panel1.Controls.Add(panelAutorun);
            panel1.Controls.Add(panelAlert);
            panel1.Controls.Add(panelHeader);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(23, 20, 23, 0);
            panel1.Size = new Size(610, 738);
            panel1.TabIndex = 16;
            panel1.Paint += new PaintEventHandler(panel1_Paint);
            // 
            // panelContextMenus
            // 
            panelContextMenus.Controls.Add(lblContextMenuHeader);
            panelContextMenus.Controls.Add(ckContextMenu);
            panelContextMenus.Controls.Add(lblContextMenuDetails);
            panelContextMenus.Dock = DockStyle.Top;
            panelContextMenus.Location = new Point(23, 318);
            panelContextMenus.Name = "panelContextMenus";
            panelContextMenus.Size = new Size(564, 120);
            panelContextMenus.TabIndex = 43;
            // 
            // lblContextMenuHeader
            // 
            lblContextMenuHeader.AutoSize = true;
            lblContextMenuHeader.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblContextMenuHeader.Location = new Point(3, 10);
            lblContextMenuHeader.Name = "lblContextMenuHeader";
            lblContextMenuHeader.Size = new Size(146, 15);
            lblContextMenuHeader.TabIndex = 10;
            lblContextMenuHeader.Text = "Context menu";
            // 
            // ckContextMenu
            // 
            ckContextMenu.AutoSize = true;
            ckContextMenu.Location = new Point(6, 58);
            ckContextMenu.Name = "ckContextMenu";
            ckContextMenu.Size = new Size(178, 17);
            ckContextMenu.TabIndex = 9;
            ckContextMenu.Text = "Show in context menu";
            ckContextMenu.UseVisualStyleBackColor = true;
            ckContextMenu.CheckedChanged += new EventHandler(ckContextMenu_CheckedChanged);
            // 
            // lblContextMenuDetails
            // 
            lblContextMenuDetails.Location = new Point(3, 34);
            lblContextMenuDetails.Name = "lblContextMenuDetails";
            lblContextMenuDetails.Size = new Size(550, 18);
            lblContextMenuDetails.TabIndex = 8;
            lblContextMenuDetails.Text = "LBL_CONTEXT2";
            // 
            // panelUpdates
            // 
            panelUpdates.Controls.Add(lblUpdatesHeader);
            panelUpdates.Controls.Add(ckUpdatesSoftware);
            panelUpdates.Controls.Add(ckUpdatesCritical);
            panelUpdates.Dock = DockStyle.Top;
            panelUpdates.Location = new Point(23, 218);
            panelUpdates.Name = "panelUpdates";
            panelUpdates.Size = new Size(564, 100);
            panelUpdates.TabIndex = 42;
            // 
            // lblUpdatesHeader
            // 
            lblUpdatesHeader.AutoSize = true;
            lblUpdatesHeader.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblUpdatesHeader.Location = new Point(3, 10);
            lblUpdatesHeader.Name = "lblUpdatesHeader";
            lblUpdatesHeader.Size = new Size(118, 15);
            lblUpdatesHeader.TabIndex = 17;
            lblUpdatesHeader.Text = "Updates";
            // 
            // ckUpdatesSoftware
            // 
            ckUpdatesSoftware.AutoSize = true;
            ckUpdatesSoftware.Location = new Point(6, 58);
            ckUpdatesSoftware.Name = "ckUpdatesSoftware";
            ckUpdatesSoftware.Size = new Size(299, 17);
            ckUpdatesSoftware.TabIndex = 16;
            ckUpdatesSoftware.Text = "Software updates";
            ckUpdatesSoftware.UseVisualStyleBackColor = true;
            ckUpdatesSoftware.CheckedChanged += new EventHandler(ckUpdatesSoftware_CheckedChanged);
            // 
            // ckUpdatesCritical
            // 
            ckUpdatesCritical.AutoSize = true;
            ckUpdatesCritical.Location = new Point(6, 34);
            ckUpdatesCritical.Name = "ckUpdatesCritical";
            ckUpdatesCritical.Size = new Size(375, 17);
            ckUpdatesCritical.TabIndex = 21;
            ckUpdatesCritical.Text = "Critical updates";
            ckUpdatesCritical.UseVisualStyleBackColor = true;
            ckUpdatesCritical.CheckedChanged += new EventHandler(ckUpdatesCritical_CheckedChanged);
            // 
            // panelAutorun
            // 
            panelAutorun.Controls.Add(ckStartup);
            panelAutorun.Controls.Add(lblStartupHeader);
            panelAutorun.Controls.Add(lblStartupDetails);
            panelAutorun.Dock = DockStyle.Top;
            panelAutorun.Location = new Point(23, 108);
            panelAutorun.Name = "panelAutorun";
            panelAutorun.Size = new Size(564, 110);
            panelAutorun.TabIndex = 41;
            // 
            // ckStartup
            // 
            ckStartup.AutoSize = true;
            ckStartup.Location = new Point(6, 71);
            ckStartup.MinimumSize = new Size(0, 22);
            ckStartup.Name = "ckStartup";
            ckStartup.Size = new Size(344, 22);
            ckStartup.TabIndex = 23;
            ckStartup.Text = "Run at startup";
            ckStartup.UseVisualStyleBackColor = true;
            ckStartup.CheckedChanged += new EventHandler(ckStartup_CheckedChanged);
            ckStartup.Click += new EventHandler(ckStartup_Click);
            // 
            // lblStartupHeader
            // 
            lblStartupHeader.AutoSize = true;
            lblStartupHeader.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblStartupHeader.Location = new Point(3, 10);
            lblStartupHeader.Name = "lblStartupHeader";
            lblStartupHeader.Size = new Size(53, 15);
            lblStartupHeader.TabIndex = 24;
            lblStartupHeader.Text = "STARTUP_HEADER2";
            // 
            // lblStartupDetails
            // 
            lblStartupDetails.Location = new Point(3, 34);
            lblStartupDetails.Name = "lblStartupDetails";
            lblStartupDetails.Size = new Size(550, 36);
            lblStartupDetails.TabIndex = 25;
            lblStartupDetails.Text = resources.GetString("lblStartupDetails.Text");
            // 
            // panelAlert
            // 
            panelAlert.BackColor = Color.FromArgb(255, 212, 0);
            panelAlert.Controls.Add(pictureBox1);
            panelAlert.Controls.Add(lblAlert);
            panelAlert.Dock = DockStyle.Top;
            panelAlert.Location = new Point(23, 60);
            panelAlert.Name = "panelAlert";
            panelAlert.Size = new Size(564, 48);
            panelAlert.TabIndex = 44;
            panelAlert.Visible = false;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.GetWarningImage();
            pictureBox1.Location = new Point(12, 12);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(24, 28);
            pictureBox1.TabIndex = 1;
            pictureBox1.TabStop = false;
            // 
            // lblAlert
            // 
            lblAlert.BackColor = Color.Transparent;
            lblAlert.ForeColor = Color.Black;
            lblAlert.Location = new Point(39, 6);
            lblAlert.Name = "lblAlert";
            lblAlert.Size = new Size(495, 35);
            lblAlert.TabIndex = 0;
            lblAlert.Text = "STARTUP_ALERT2";
            lblAlert.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelHeader
            // 
            panelHeader.Controls.Add(help);
            panelHeader.Controls.Add(lblHeader);
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Location = new Point(23, 20);
            panelHeader.Name = "panelHeader";
            panelHeader.Size = new Size(564, 40);
            panelHeader.TabIndex = 51;
            // 
            // help
            // 
            help.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            help.BackColor = Color.White;
            help.BackgroundImage = (Image)resources.GetObject("help.BackgroundImage");
            help.BackgroundImageLayout = ImageLayout.Stretch;
            help.Location = new Point(536, 0);
            help.Name = "help";
            help.Size = new Size(28, 28);
            help.TabIndex = 52;
            help.Click += new EventHandler(help_Click);
            // 
            // lblHeader
            // 
            lblHeader.Dock = DockStyle.Fill;
            lblHeader.ImageAlign = ContentAlignment.TopLeft;
            lblHeader.Location = new Point(0, 0);
            lblHeader.Margin = new Padding(0);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new Size(564, 40);
            lblHeader.TabIndex = 51;
            lblHeader.Text = "SETTINGS_HEADER2";
            // 
            // ctlFeature_Settings_General
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            Controls.Add(panel1);
            Name = "ctlFeature_Settings_General";
            Size = new Size(610, 738);
            Load += new EventHandler(ctlFeature_Settings_General_Load);
            panel1.ResumeLayout(false);
            panelContextMenus.ResumeLayout(false);
            panelContextMenus.PerformLayout();
            panelUpdates.ResumeLayout(false);
            panelUpdates.PerformLayout();
            panelAutorun.ResumeLayout(false);
            panelAutorun.PerformLayout();
            panelAlert.ResumeLayout(false);
            ((ISupportInitialize)pictureBox1).EndInit();
            panelHeader.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Created on first need by whichever alert animation runs first, then shared by the later
        /// ones, and disposed in Dispose.
        /// </summary>
        private Reason.rsUICtls.AnimationManager animationManager;
        /// <summary>
        /// Set only in the Load handler. Every CheckedChanged and Click handler checks it, so
        /// programmatic changes made during construction are not treated as user actions.
        /// </summary>
        private bool didload = false;
        private IContainer components;

        private Reason.rsUICtls.BaseControls.Panel panel1;
        private Label lblContextMenuDetails;
        private Label lblContextMenuHeader;
        private Reason.rsUICtls.BaseControls.CheckBox ckContextMenu;
        private Label lblUpdatesHeader;
        private Reason.rsUICtls.BaseControls.CheckBox ckUpdatesSoftware;
        private Reason.rsUICtls.BaseControls.CheckBox ckUpdatesCritical;
        private Label lblStartupHeader;
        private Reason.rsUICtls.BaseControls.Toggle ckStartup;
        private Label lblStartupDetails;
        private Reason.rsUICtls.BaseControls.Panel panelContextMenus;
        private Reason.rsUICtls.BaseControls.Panel panelUpdates;
        private Reason.rsUICtls.BaseControls.Panel panelAutorun;
        private Reason.rsUICtls.BaseControls.Panel panelAlert;
        private Reason.rsUICtls.BaseControls.PictureBox pictureBox1;
        private Label lblAlert;
        private Reason.rsUICtls.BaseControls.Panel panelHeader;
        private Label lblHeader;
        private Reason.rsUICtls.CommonControls.Help help;

        #region Events

        /// <summary>
        /// Marks the point after which checkbox changes count as user edits.
        /// </summary>
        private void ctlFeature_Settings_General_Load(object sender, EventArgs e)
        {
            didload = true;
        }

        /// <summary>
        /// Reads the stored state into the controls. The two update boxes are checked for any
        /// stored value other than exactly "0", which matches the "1"/"0" the change handlers
        /// write.
        /// </summary>
        private void CkDevStudioAlertPanelUpdate()
        {
            try
            {
                ckUpdatesSoftware.Checked = Settings.getSettingString("DEVSTUDIO") != "0";
                ckUpdatesCritical.Checked = Settings.getSettingString("UPDATESCRITICAL") != "0";

                // When autostart is off, the alert panel is revealed after 500 ms. It then fades
                // from white to ColorRiskLight over another 500 ms, and setting BackColor to white
                // first gives the fade its starting colour.
                if (AutomationManager.IsAutostartEnabled(true))
                {
                    ckStartup.Checked = true;
                    panelAlert.Visible = false;
                }
                else
                {
                    ckStartup.Checked = false;

                    if (animationManager == null)
                        animationManager = new Reason.rsUICtls.AnimationManager();
                    panelAlert.BackColor = Color.White;

                    animationManager.Add(new Reason.rsUICtls.AnimationSequence(
                        new Reason.rsUICtls.Animation[]
                        {
                            new Reason.rsUICtls.DelayAnimation(new TimeSpan(0, 0, 0, 0, 500)),
                            new Reason.rsUICtls.PropertyAnimation("Visible", panelAlert, true),
                            new Reason.rsUICtls.PropertyAnimation("BackColor", panelAlert,
                                ColorTable.ColorRiskLight, new TimeSpan(0, 0, 0, 0, 500),
                                new Reason.rsUICtls.ColorAnimator())
                        }
                    ));
                }

                // Only the File entry decides the box's state, although the change handler
                // installs and removes both the File and Folder entries.
                if (AutomationManager.IsContextMenuEnabled(AutomationManager.ContentMenuTypes.File, true))
                    ckContextMenu.Checked = true;
                else
                    ckContextMenu.Checked = false;
            }
            catch (Exception ex)
            {
                LogManager.logError("ctlFeature_Settings_General", "ctlFeature_Settings_General",
                    "CkDevStudioAlertPanelUpdate", ex.Message, ex);
            }
        }

        /// <summary>
        /// Because AutoCheck is off, this handler chooses the new state. If the toggle is on, a
        /// Yes/No question with No as the default appears; No leaves it on and Yes turns it off. If
        /// it is off, it turns on without asking. Each resulting Checked change raises
        /// ckStartup_CheckedChanged, which does the actual work. Clicks before Load are ignored.
        /// </summary>
        private void ckStartup_Click(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    CheckBox sal = (CheckBox)sender;
                    if (sal.Checked)
                    {
                        DialogResult dres =
                            Program.ShowMessage(ParentForm,
                                LanguageManager.GetString("MSG_STARTUP_DEACT1", "MSG_STARTUP_DEACT2"),
                                LanguageManager.GetString("MSG_STARTUP_DEACT_TITLE1", "MSG_STARTUP_DEACT_TITLE2"),
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question,
                                false);
                        // Answering No returns without touching Checked, so no CheckedChanged is
                        // raised and nothing is saved.
                        if (dres == DialogResult.No)
                            return;
                        sal.Checked = false;
                        return;
                    }

                    sal.Checked = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("ctlFeature_Settings_General", "ctlFeature_Settings_General", "OnCheckedChanged",
                    ex.Message, ex);
            }
        }

        /// <summary>
        /// Applies a startup change. The new state is captured in a ClassSettingUpdate, and the
        /// toggle is disabled with a wait cursor until the worker re-enables it. That blocks
        /// further clicks while the change is being applied.
        /// </summary>
        private void ckStartup_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    ClassSettingUpdate da = new ClassSettingUpdate();
                    da.Owner = this;
                    ckStartup.Enabled = false;
                    ckStartup.Cursor = Cursors.WaitCursor;
                    da.Startup = ckStartup.Checked;
                    // Pumps pending messages so the disabled toggle and wait cursor are painted
                    // before the animation and queuing steps below.
                    Application.DoEvents();

                    if (da.Startup)
                    {
                        // Turning startup on while the alert is showing fades the panel to white
                        // over 500 ms, then hides it. Turning it off while the alert is hidden
                        // replays the reveal sequence used at construction. In the other two cases
                        // the panel is left as it is.
                        if (panelAlert.Visible)
                        {
                            if (animationManager == null)
                                animationManager = new Reason.rsUICtls.AnimationManager();

                            animationManager.Add(new Reason.rsUICtls.AnimationSequence(
                                new Reason.rsUICtls.Animation[]
                                {
                                    new Reason.rsUICtls.PropertyAnimation("BackColor", panelAlert,
                                        Color.White, new TimeSpan(0, 0, 0, 0, 500), new Reason.rsUICtls.ColorAnimator()),
                                    new Reason.rsUICtls.PropertyAnimation("Visible", panelAlert, false)
                                }
                            ));
                        }
                    }
                    else if (!panelAlert.Visible)
                    {
                        if (animationManager == null)
                            animationManager = new Reason.rsUICtls.AnimationManager();
                        panelAlert.BackColor = Color.White;

                        animationManager.Add(new Reason.rsUICtls.AnimationSequence(
                            new Reason.rsUICtls.Animation[]
                            {
                                new Reason.rsUICtls.DelayAnimation(new TimeSpan(0, 0, 0, 0, 500)),
                                new Reason.rsUICtls.PropertyAnimation("Visible", panelAlert, true),
                                new Reason.rsUICtls.PropertyAnimation("BackColor", panelAlert,
                                    ColorTable.ColorRiskLight, new TimeSpan(0, 0, 0, 0, 500),
                                    new Reason.rsUICtls.ColorAnimator())
                            }
                        ));
                    }

                    // The automation and settings work runs on a thread-pool thread, so the UI
                    // thread is not held while it completes.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(da.Run));
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("ctlFeature_Settings_General", "ctlFeature_Settings_General", "OnCheckedChanged",
                    ex.Message, ex);
            }
        }

        /// <summary>
        /// Stores "1" or "0", the form CkDevStudioAlertPanelUpdate reads back, then shows a success
        /// notification for 3000.
        /// </summary>
        private void ckUpdatesSoftware_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    Settings.setSetting("DEVSTUDIO", ckUpdatesSoftware.Checked ? "1" : "0");
                    Program.ShowNotification(LanguageManager.GetString("NOTIFY_SUCCESS1", "NOTIFY_SUCCESS2"), 3000);
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("ctlFeature_Settings_General", "ctlFeature_Settings_General",
                    "ckUpdatesSoftware_CheckedChanged", ex.Message, ex);
            }
        }

        /// <summary>
        /// Same pattern as the software-updates box, using the UPDATESCRITICAL key.
        /// </summary>
        private void ckUpdatesCritical_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    Settings.setSetting("UPDATESCRITICAL", ckUpdatesCritical.Checked ? "1" : "0");
                    Program.ShowNotification(LanguageManager.GetString("NOTIFY_SUCCESS1", "NOTIFY_SUCCESS2"), 3000);
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("ctlFeature_Settings_General", "ctlFeature_Settings_General",
                    "ckUpdatesCritical_CheckedChanged", ex.Message, ex);
            }
        }

        /// <summary>
        /// Installs or removes both the File and the Folder context-menu entries together, then
        /// shows the success notification.
        /// </summary>
        private void ckContextMenu_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    if (ckContextMenu.Checked)
                    {
                        AutomationManager.CtxMenuInstall(AutomationManager.ContentMenuTypes.File);
                        AutomationManager.CtxMenuInstall(AutomationManager.ContentMenuTypes.Folder);
                    }
                    else
                    {
                        AutomationManager.CtxMenuUnInstall(AutomationManager.ContentMenuTypes.File);
                        AutomationManager.CtxMenuUnInstall(AutomationManager.ContentMenuTypes.Folder);
                    }

                    Program.ShowNotification(LanguageManager.GetString("NOTIFY_SUCCESS1", "NOTIFY_SUCCESS2"), 3000);
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("ctlFeature_Settings_General", "ctlFeature_Settings_General",
                    "ckContextMenu_OnCheckedChanged", ex.Message, ex);
            }
        }

        /// <summary>
        /// Draws through Common.DrawClearSpace at panel1's current width. Any exception is
        /// swallowed, so a failed draw leaves the panel unpainted instead of escaping the Paint
        /// event.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Common.DrawClearSpace(e.Graphics, panel1.Width);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Opens the external help prompt using the two resource keys passed to
        /// HelpManager.PromptExternal.
        /// </summary>
        private void help_Click(object sender, EventArgs e)
        {
            try
            {
                HelpManager.PromptExternal(ParentForm,
                    "SETTINGS_COPY_LM_TITLE", "SETTINGS_COPY_LM_MSG");
            }
            catch (Exception ex)
            {
                LogManager.logError("ctlFeature_Settings_General", "ctlFeature_Settings_General",
                    "pictureBox1_MouseDown", ex.Message, ex);
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Carries the requested startup state and the owning control to the thread-pool callback.
        /// Both fields are set on the UI thread before Run is queued.
        /// </summary>
        private sealed class ClassSettingUpdate
        {
            public bool Startup;
            public ctlFeature_Settings_General Owner;

            /// <summary>
            /// Runs off the UI thread. Enabling sets up the automation, deletes LastUpdateCheck and
            /// refreshes status. Disabling removes the automation, stores the current DateTime
            /// ticks as LastUpdateCheck, and queues an AutorunDisabled event-log entry.
            /// </summary>
            public void Run(object ignoredState)
            {
                MethodInvoker method = null;
                try
                {
                    if (Startup)
                    {
                        AutomationManager.SetAutomationupdate();
                        Settings.deleteSetting("LastUpdateCheck");
                        Program.RefreshStatus(false);
                    }
                    else
                    {
                        AutomationManager.DelAutomationupdate();
                        Settings.setSetting("LastUpdateCheck", DateTime.Now.Ticks.ToString());
                        EventLogManager.addQueuedEventLog(
                            new EventLogManager.EventLog("AutorunDisabled", "",
                                "", "Updates", "", 0, 0, 0, 0, 0, 0, 0,
                                Program.CurrentVersion, ConfigurationManager.FeaturesActive));
                        Program.RefreshStatus(false);
                    }

                    // The control may have been closed while the work ran, so Invoke is only
                    // attempted when Owner is not disposed. Invoke runs the re-enable on the UI
                    // thread, which owns ckStartup, and waits for it to finish.
                    if (!Owner.IsDisposed)
                    {
                        if (method == null)
                            method = delegate
                            {
                                Owner.ckStartup.Enabled = true;
                                Owner.ckStartup.Cursor = Cursors.Default;
                            };
                        Owner.Invoke(method);
                    }

                    Program.ShowNotification(LanguageManager.GetString("NOTIFY_SUCCESS1", "NOTIFY_SUCCESS2"), 3000);
                }
                catch (Exception ex)
                {
                    LogManager.logError("ctlFeature_Settings_General", "ctlFeature_Settings_General",
                        "OnCheckedChanged", ex.Message, ex);
                }
            }
        }
    }
}
