/*
 * Shows a summary of protection totals (threats removed and blocked) and the last quick, full and
 * idle scan times, all read from Settings. The constructor builds the layout with
 * InitializeComponent, then applies localized text, fonts and colors, then fills the values once
 * through RefreshOverview, then subscribes to two Program events. Both event handlers lead back to
 * RefreshOverview, switching to the UI thread when an event arrives on another thread, so the
 * labels are reread after each scan or protection event. Dispose removes those subscriptions. Two
 * Paint handlers draw decoration, and the help icon opens the help page for this view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Reason.rsUI.Managers;
using Reason.rsUICtls;
using Reason.rsEngine;

namespace Reason.rsUI.Features
{
    /// <summary>
    /// Overview of the protection and scan reports.
    /// </summary>
    public class ctlFeature_Reports_Overview : System.Windows.Forms.UserControl
    {
    /// <summary>
    /// Category and class name passed to LogManager.logError by every catch block that logs.
    /// </summary>
    private const string LOG_CATEGORY = "rsUI";
    private const string CLASS_NAME = "ctlFeature_Reports_Overview";
    /// <summary>
    /// Placeholder shown in a date or time label when there is no value to show.
    /// </summary>
    private const string NOT_AVAILABLE = "-";
    /// <summary>
    /// Standard numeric format with group separators and no decimals, so 12345 shows as "12,345"
    /// under a culture that groups with commas.
    /// </summary>
    private const string COUNT_FORMAT = "N0";
    /// <summary>
    /// Prefix of the settings key for a scan type's last run time; the enum member name is
    /// appended, giving for example "LastExecutedScan_Quick".
    /// </summary>
    private const string LAST_EXECUTED_SCAN = "LastExecutedScan_";

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label lblProtectionRemovedHeader;
    private System.Windows.Forms.Label lblHeaderProtection;
    private System.Windows.Forms.Label lblHeaderScan;
    private Reason.rsUICtls.BaseControls.Panel panelTop;
    private Reason.rsUICtls.BaseControls.Panel panel1;
    private System.Windows.Forms.Label lblProtectionRemoved;
    private System.Windows.Forms.Label lblProtectionBlocked;
    private System.Windows.Forms.Label lblProtectionBlockedHeader;
    private System.Windows.Forms.Label lblScanQuickDate;
    private System.Windows.Forms.Label lblScanQuickTime;
    private System.Windows.Forms.Label lblScanQuickHeader;
    private System.Windows.Forms.Label lblScanFullHeader;
    private System.Windows.Forms.Label lblScanFullDate;
    private System.Windows.Forms.Label lblScanFullTime;
    private System.Windows.Forms.Label lblScanIdleHeader;
    private System.Windows.Forms.Label lblScanIdleDate;
    private System.Windows.Forms.Label lblScanIdleTime;
    private Reason.rsUICtls.BaseControls.Panel panelHeader;
    private System.Windows.Forms.Label lblHeader;
    private Reason.rsUICtls.CommonControls.Help help;
    private Reason.rsUICtls.BaseControls.PictureBox pictureBox1;
    private System.Windows.Forms.Label lblSubHeader;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ctlFeature_Reports_Overview() : base()
    {
        // Any failure here is logged, and the control is left with whatever styling and
        // subscriptions had been applied before the exception.
        try
        {
            this.DoubleBuffered = true;
            // Must run first: every label used below is created inside InitializeComponent, and
            // setting a property before that would throw a NullReferenceException.
            InitializeComponent();

            lblScanFullDate.Font = ResourceManager.Font_Default_Numbers;
            lblProtectionRemovedHeader.Text = LanguageManager.zd94RQp3kH("ReportsOverview_ProtectionRemovedHeader", "Threats removed");
            lblScanQuickDate.Font = ResourceManager.Font_Default_Numbers;
            lblScanIdleHeader.Text = LanguageManager.zd94RQp3kH("ReportsOverview_ScanIdleHeader", "Idle scan");
            lblScanIdleDate.Font = ResourceManager.Font_Default_Numbers;
            lblProtectionBlockedHeader.Text = LanguageManager.zd94RQp3kH("ReportsOverview_ProtectionBlockedHeader", "Threats blocked");
            lblScanQuickHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
            lblScanQuickHeader.Text = LanguageManager.zd94RQp3kH("ReportsOverview_ScanQuickHeader", "Quick scan");
            lblScanQuickHeader.Font = ResourceManager.Font_Default_Semibold;
            lblScanFullHeader.Text = LanguageManager.zd94RQp3kH("ReportsOverview_ScanFullHeader", "Full scan");
            lblScanFullHeader.Font = ResourceManager.Font_Default_Semibold;
            lblHeader.Text = LanguageManager.zd94RQp3kH("ReportsOverview_Header", "Overview");
            lblHeader.Font = ResourceManager.Font_Default_Header;
            lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
            lblHeaderScan.Text = LanguageManager.zd94RQp3kH("ReportsOverview_HeaderScan", "Scan");
            lblHeaderScan.Font = ResourceManager.Font_Default_Plus1_Semibold;
            lblSubHeader.Font = ResourceManager.Font_Default;

            lblProtectionBlockedHeader.Font = ResourceManager.Font_Default_Semibold;
            lblProtectionBlockedHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
            lblProtectionBlocked.Font = ResourceManager.Font_Default_Numbers;

            lblHeaderProtection.Text = LanguageManager.zd94RQp3kH("ReportsOverview_HeaderProtection", "Protection");
            lblHeaderProtection.Font = ResourceManager.Font_Default_Plus1_Semibold;
            lblHeaderProtection.ForeColor = ColorTable.ColorFaceOnWhiteMedium;
            lblHeaderScan.ForeColor = ColorTable.ColorFaceOnWhiteMedium;
            lblProtectionRemovedHeader.Font = ResourceManager.Font_Default_Semibold;
            lblProtectionRemovedHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
            lblProtectionRemoved.Font = ResourceManager.Font_Default_Numbers;
            
            lblScanIdleHeader.Font = ResourceManager.Font_Default_Semibold;
            lblScanIdleHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
            lblScanIdleTime.Font = ResourceManager.Font_Default;
            lblScanIdleTime.ForeColor = ColorTable.ColorFaceOnWhiteLight;
            lblScanQuickTime.Font = ResourceManager.Font_Default;
            lblScanQuickTime.ForeColor = ColorTable.ColorFaceOnWhiteLight;
            lblSubHeader.Text = LanguageManager.zd94RQp3kH("ReportsOverview_SubHeader", "Summary of protection and scan activity");
            lblSubHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

            lblScanFullTime.Font = ResourceManager.Font_Default;
            lblScanFullTime.ForeColor = ColorTable.ColorFaceOnWhiteLight;
            lblScanFullHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
            lblScanFullDate.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
            lblScanQuickDate.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
            lblProtectionRemoved.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
            lblProtectionBlocked.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
            lblScanIdleDate.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

            // Fills the values before subscribing, so the first display does not depend on an
            // event being raised.
            RefreshOverview();

            // Program.ScanCompleted and Program.ProtectionEventOccurred are reached through the
            // type name, so the subscriptions hold a reference to this control until Dispose
            // removes them.
            Program.ScanCompleted += new Program.ScanCompletedEventHandler(Program_ScanCompleted);
            Program.ProtectionEventOccurred += new Program.ProtectionEventOccurredEventHandler(Program_ProtectionEventOccurred);
        }
        catch (Exception exc)
        {
            LogManager.logError(LOG_CATEGORY, CLASS_NAME, CLASS_NAME, "", exc);
        }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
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

                // A new delegate for the same method and target compares equal to the one that was
                // added, so this removes the handler added in the constructor. Without this, the
                // events would keep the disposed control alive and keep calling RefreshOverview on
                // it.
                Program.ScanCompleted -= new Program.ScanCompletedEventHandler(Program_ScanCompleted);
                Program.ProtectionEventOccurred -= new Program.ProtectionEventOccurredEventHandler(Program_ProtectionEventOccurred);
            }
        }
        catch (Exception exc)
        {
            LogManager.logError(LOG_CATEGORY, CLASS_NAME, "Dispose", "", exc);
        }
        finally
        {
            // Runs in finally so the base control is disposed even if unsubscribing throws.
            base.Dispose(disposing);
        }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Program_ScanCompleted()
    {
        try
        {
            // The event may be raised on a worker thread; Invoke runs the refresh synchronously on
            // the UI thread, because the labels may only be changed there.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { RefreshOverview(); }));
            }
            else
            {
                RefreshOverview();
            }
        }
        catch (Exception exc)
        {
            LogManager.logError(LOG_CATEGORY, CLASS_NAME, "Program_ScanCompleted", "", exc);
        }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Program_ProtectionEventOccurred()
    {
        try
        {
            // Same thread handling as Program_ScanCompleted: the raising thread waits in Invoke
            // until the labels have been refreshed on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { RefreshOverview(); }));
            }
            else
            {
                RefreshOverview();
            }
        }
        catch (Exception exc)
        {
            LogManager.logError(LOG_CATEGORY, CLASS_NAME, "Program_ProtectionEventOccurred", "", exc);
        }
    }

    /// <summary>
    /// Rereads the settings and rewrites every value label on each call, so it can be called
    /// repeatedly from the constructor and both event handlers. It must run on the UI thread.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void RefreshOverview()
    {
        try
        {
            // Math.Max clamps a negative stored value to zero, so a stored -1 displays as "0".
            int numRemoved = Math.Max(0, Settings.getSettingInt32("TotalRemoved"));
            lblProtectionRemoved.Text = numRemoved.ToString(COUNT_FORMAT);

            // The blocked count adds protection blocks and scan blocks, and each is clamped first.
            // For example, -1 and 12 give 0 + 12 = 12, which displays as "12".
            int numBlocked = Math.Max(0, Settings.getSettingInt32("TotalBlocksProtection")) + Math.Max(0, Settings.getSettingInt32("TotalBlocksScan"));
            lblProtectionBlocked.Text = numBlocked.ToString(COUNT_FORMAT);

            // A stored value of DateTime.MinValue is treated as "never ran"; any later value is
            // shown as a date and a time.
            DateTime scanQuickLastExecution = Settings.getSettingDateTime(LAST_EXECUTED_SCAN + ScanManager.ScanTypes.Quick.ToString());

            // The day of the last execution of the quick scan task is writed in labels only if it is present.
            if (scanQuickLastExecution > DateTime.MinValue)
            {
                // The date text comes from LanguageManager.TLe4aAPuNv, while the time uses the
                // current culture's short time pattern.
                lblScanQuickDate.Text = LanguageManager.TLe4aAPuNv(scanQuickLastExecution);
                lblScanQuickTime.Text = scanQuickLastExecution.ToShortTimeString();
            }
            else
            {
                lblScanQuickDate.Text = NOT_AVAILABLE;
                lblScanQuickTime.Text = NOT_AVAILABLE;
            }

            // Same handling as the quick scan, read under the key built from ScanTypes.Full.
            DateTime scanFullLastExecution = Settings.getSettingDateTime(LAST_EXECUTED_SCAN + ScanManager.ScanTypes.Full.ToString());
            
            // The day of the last execution of the full scan task is writed in labels only if it is present.
            if (scanFullLastExecution > DateTime.MinValue)
            {
                lblScanFullDate.Text = LanguageManager.TLe4aAPuNv(scanFullLastExecution);
                lblScanFullTime.Text = scanFullLastExecution.ToShortTimeString();
            }
            else
            {
                lblScanFullDate.Text = NOT_AVAILABLE;
                lblScanFullTime.Text = NOT_AVAILABLE;
            }

            // Only idle scanning switched off ("0", as the additional settings store it) hides the
            // idle scan values. Any other stored value shows a date and a time.
            if (Settings.getSettingString(Settings.keyUpdateIdlescan).Equals(Settings.settingDisabled))
            {
                lblScanIdleDate.Text = NOT_AVAILABLE;
                lblScanIdleTime.Text = NOT_AVAILABLE;
            }
            else
            {
                lblScanIdleDate.Text = LanguageManager.TLe4aAPuNv(DateTime.Now.AddMinutes(-5));
                lblScanIdleTime.Text = DateTime.Now.AddMinutes(-5).ToShortTimeString();
            }
        }
        catch (Exception exc)
        {
            // A failure part way through leaves the labels set so far updated and the rest showing
            // their earlier text.
            LogManager.logError(LOG_CATEGORY, CLASS_NAME, "RefreshOverview", "", exc);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void panelTop_Paint(object sender, PaintEventArgs e)
    {
        try
        {
            // The pen is disposed by the using block that follows.
            Pen p = new Pen(ColorTable.ColorSeparatorDefault, 1);
            using (Pen pen = p)
            {
                // Draws a one-pixel line along the bottom row of panelTop, inset 3 pixels at each
                // end. At 572 by 134 pixels, it runs from (3,133) to (569,133).
                e.Graphics.DrawLine(pen, 3, panelTop.Height - 1, panelTop.Width - 3, panelTop.Height - 1);
            }
        }
        catch { }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ctlFeature_Reports_Overview_Paint(object sender, PaintEventArgs e)
    {
        try
        {
            // Any exception is swallowed so that painting never throws out of the Paint event.
            Common.wL8pf9WQrs(e.Graphics, Width);
        }
        catch { }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void help_Click(object sender, EventArgs e)
    {
        try
        {
            // The parent form is passed as the owner, and "Reports"/"Overview" select the help
            // page.
            HelpManager.ShowHelp(this.ParentForm, "Reports", "Overview");
        }
        catch (Exception exc)
        {
            LogManager.logError(LOG_CATEGORY, CLASS_NAME, "btnHelp_MouseClick", "", exc);
        }
    }
    
    /// <summary>
    /// Controls are docked in reverse order of adding, so panelHeader is placed first at the top,
    /// then panelTop below it, and panel1 fills the rest. With padding 23,20,23,0 on a 618 by 480
    /// control, the panels are 572 wide: header at y 20 (height 52), panelTop at y 72 (height 134),
    /// panel1 at y 206 (height 274). The design-time texts are replaced by the constructor and
    /// RefreshOverview.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlFeature_Reports_Overview));
        lblProtectionRemovedHeader = new System.Windows.Forms.Label();
        lblHeaderProtection = new System.Windows.Forms.Label();
        lblHeaderScan = new System.Windows.Forms.Label();
        panelTop = new Reason.rsUICtls.BaseControls.Panel();
        lblProtectionBlocked = new System.Windows.Forms.Label();
        lblProtectionBlockedHeader = new System.Windows.Forms.Label();
        lblProtectionRemoved = new System.Windows.Forms.Label();
        panel1 = new Reason.rsUICtls.BaseControls.Panel();
        lblScanIdleHeader = new System.Windows.Forms.Label();
        lblScanIdleDate = new System.Windows.Forms.Label();
        lblScanIdleTime = new System.Windows.Forms.Label();
        lblScanFullHeader = new System.Windows.Forms.Label();
        lblScanFullDate = new System.Windows.Forms.Label();
        lblScanFullTime = new System.Windows.Forms.Label();
        lblScanQuickHeader = new System.Windows.Forms.Label();
        lblScanQuickDate = new System.Windows.Forms.Label();
        lblScanQuickTime = new System.Windows.Forms.Label();
        panelHeader = new Reason.rsUICtls.BaseControls.Panel();
        lblHeader = new System.Windows.Forms.Label();
        pictureBox1 = new Reason.rsUICtls.BaseControls.PictureBox();
        help = new Reason.rsUICtls.CommonControls.Help();
        lblSubHeader = new System.Windows.Forms.Label();
        panelTop.SuspendLayout();
        panel1.SuspendLayout();
        panelHeader.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
        SuspendLayout();
        // 
        // lblProtectionRemovedHeader
        // 
        lblProtectionRemovedHeader.AutoSize = true;
        lblProtectionRemovedHeader.Location = new System.Drawing.Point(4, 87);
        lblProtectionRemovedHeader.Name = "lblProtectionRemovedHeader";
        lblProtectionRemovedHeader.Size = new System.Drawing.Size(92, 13);
        lblProtectionRemovedHeader.TabIndex = 0;
        lblProtectionRemovedHeader.Text = "Threats removed";
        // 
        // lblHeaderProtection
        // 
        lblHeaderProtection.AutoSize = true;
        lblHeaderProtection.Location = new System.Drawing.Point(3, 15);
        lblHeaderProtection.Name = "lblHeaderProtection";
        lblHeaderProtection.Size = new System.Drawing.Size(90, 13);
        lblHeaderProtection.TabIndex = 14;
        lblHeaderProtection.Text = "Protection";
        // 
        // lblHeaderScan
        // 
        lblHeaderScan.AutoSize = true;
        lblHeaderScan.Location = new System.Drawing.Point(3, 24);
        lblHeaderScan.Name = "lblHeaderScan";
        lblHeaderScan.Size = new System.Drawing.Size(67, 13);
        lblHeaderScan.TabIndex = 15;
        lblHeaderScan.Text = "Scan";
        // 
        // panelTop
        // 
        panelTop.Controls.Add(lblProtectionBlocked);
        panelTop.Controls.Add(lblProtectionBlockedHeader);
        panelTop.Controls.Add(lblProtectionRemoved);
        panelTop.Controls.Add(lblHeaderProtection);
        panelTop.Controls.Add(lblProtectionRemovedHeader);
        panelTop.Dock = System.Windows.Forms.DockStyle.Top;
        panelTop.Location = new System.Drawing.Point(23, 72);
        panelTop.Name = "panelTop";
        panelTop.Size = new System.Drawing.Size(572, 134);
        panelTop.TabIndex = 47;
        panelTop.Paint += new System.Windows.Forms.PaintEventHandler(panelTop_Paint);
        // 
        // lblProtectionBlocked
        // 
        lblProtectionBlocked.AutoSize = true;
        lblProtectionBlocked.BackColor = System.Drawing.Color.Transparent;
        lblProtectionBlocked.Location = new System.Drawing.Point(180, 50);
        lblProtectionBlocked.Name = "lblProtectionBlocked";
        lblProtectionBlocked.Size = new System.Drawing.Size(13, 13);
        lblProtectionBlocked.TabIndex = 17;
        lblProtectionBlocked.Text = "0";
        lblProtectionBlocked.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // lblProtectionBlockedHeader
        // 
        lblProtectionBlockedHeader.AutoSize = true;
        lblProtectionBlockedHeader.Location = new System.Drawing.Point(183, 87);
        lblProtectionBlockedHeader.Name = "lblProtectionBlockedHeader";
        lblProtectionBlockedHeader.Size = new System.Drawing.Size(85, 13);
        lblProtectionBlockedHeader.TabIndex = 16;
        lblProtectionBlockedHeader.Text = "Threats blocked";
        // 
        // lblProtectionRemoved
        // 
        lblProtectionRemoved.AutoSize = true;
        lblProtectionRemoved.BackColor = System.Drawing.Color.Transparent;
        lblProtectionRemoved.Location = new System.Drawing.Point(0, 50);
        lblProtectionRemoved.Name = "lblProtectionRemoved";
        lblProtectionRemoved.Size = new System.Drawing.Size(13, 13);
        lblProtectionRemoved.TabIndex = 15;
        lblProtectionRemoved.Text = "0";
        lblProtectionRemoved.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // panel1
        // 
        panel1.Controls.Add(lblScanIdleHeader);
        panel1.Controls.Add(lblScanIdleDate);
        panel1.Controls.Add(lblScanIdleTime);
        panel1.Controls.Add(lblScanFullHeader);
        panel1.Controls.Add(lblScanFullDate);
        panel1.Controls.Add(lblScanFullTime);
        panel1.Controls.Add(lblScanQuickHeader);
        panel1.Controls.Add(lblScanQuickDate);
        panel1.Controls.Add(lblScanQuickTime);
        panel1.Controls.Add(lblHeaderScan);
        panel1.Dock = System.Windows.Forms.DockStyle.Fill;
        panel1.Location = new System.Drawing.Point(23, 206);
        panel1.Name = "panel1";
        panel1.Size = new System.Drawing.Size(572, 274);
        panel1.TabIndex = 48;
        // 
        // lblScanIdleHeader
        // 
        lblScanIdleHeader.AutoSize = true;
        lblScanIdleHeader.Location = new System.Drawing.Point(364, 116);
        lblScanIdleHeader.Name = "lblScanIdleHeader";
        lblScanIdleHeader.Size = new System.Drawing.Size(52, 13);
        lblScanIdleHeader.TabIndex = 24;
        lblScanIdleHeader.Text = "Idle scan";
        // 
        // lblScanIdleDate
        // 
        lblScanIdleDate.AutoSize = true;
        lblScanIdleDate.BackColor = System.Drawing.Color.Transparent;
        lblScanIdleDate.Location = new System.Drawing.Point(360, 59);
        lblScanIdleDate.Name = "lblScanIdleDate";
        lblScanIdleDate.Size = new System.Drawing.Size(53, 13);
        lblScanIdleDate.TabIndex = 23;
        lblScanIdleDate.Text = "Date";
        lblScanIdleDate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // lblScanIdleTime
        // 
        lblScanIdleTime.AutoSize = true;
        lblScanIdleTime.Location = new System.Drawing.Point(364, 95);
        lblScanIdleTime.Name = "lblScanIdleTime";
        lblScanIdleTime.Size = new System.Drawing.Size(65, 13);
        lblScanIdleTime.TabIndex = 22;
        lblScanIdleTime.Text = "Time";
        // 
        // lblScanFullHeader
        // 
        lblScanFullHeader.AutoSize = true;
        lblScanFullHeader.Location = new System.Drawing.Point(184, 116);
        lblScanFullHeader.Name = "lblScanFullHeader";
        lblScanFullHeader.Size = new System.Drawing.Size(51, 13);
        lblScanFullHeader.TabIndex = 21;
        lblScanFullHeader.Text = "Full scan";
        // 
        // lblScanFullDate
        // 
        lblScanFullDate.AutoSize = true;
        lblScanFullDate.BackColor = System.Drawing.Color.Transparent;
        lblScanFullDate.Location = new System.Drawing.Point(180, 59);
        lblScanFullDate.Name = "lblScanFullDate";
        lblScanFullDate.Size = new System.Drawing.Size(53, 13);
        lblScanFullDate.TabIndex = 20;
        lblScanFullDate.Text = "Date";
        lblScanFullDate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // lblScanFullTime
        // 
        lblScanFullTime.AutoSize = true;
        lblScanFullTime.Location = new System.Drawing.Point(184, 95);
        lblScanFullTime.Name = "lblScanFullTime";
        lblScanFullTime.Size = new System.Drawing.Size(65, 13);
        lblScanFullTime.TabIndex = 19;
        lblScanFullTime.Text = "Time";
        // 
        // lblScanQuickHeader
        // 
        lblScanQuickHeader.AutoSize = true;
        lblScanQuickHeader.Location = new System.Drawing.Point(4, 116);
        lblScanQuickHeader.Name = "lblScanQuickHeader";
        lblScanQuickHeader.Size = new System.Drawing.Size(63, 13);
        lblScanQuickHeader.TabIndex = 18;
        lblScanQuickHeader.Text = "Quick scan";
        // 
        // lblScanQuickDate
        // 
        lblScanQuickDate.AutoSize = true;
        lblScanQuickDate.BackColor = System.Drawing.Color.Transparent;
        lblScanQuickDate.Location = new System.Drawing.Point(0, 59);
        lblScanQuickDate.Name = "lblScanQuickDate";
        lblScanQuickDate.Size = new System.Drawing.Size(53, 13);
        lblScanQuickDate.TabIndex = 17;
        lblScanQuickDate.Text = "Date";
        lblScanQuickDate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // lblScanQuickTime
        // 
        lblScanQuickTime.AutoSize = true;
        lblScanQuickTime.Location = new System.Drawing.Point(4, 95);
        lblScanQuickTime.Name = "lblScanQuickTime";
        lblScanQuickTime.Size = new System.Drawing.Size(65, 13);
        lblScanQuickTime.TabIndex = 16;
        lblScanQuickTime.Text = "Time";
        // 
        // panelHeader
        // 
        panelHeader.Controls.Add(lblSubHeader);
        panelHeader.Controls.Add(pictureBox1);
        panelHeader.Controls.Add(help);
        panelHeader.Controls.Add(lblHeader);
        panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
        panelHeader.Location = new System.Drawing.Point(23, 20);
        panelHeader.Name = "panelHeader";
        panelHeader.Size = new System.Drawing.Size(572, 52);
        panelHeader.TabIndex = 51;
        // 
        // lblHeader
        // 
        lblHeader.AutoSize = true;
        lblHeader.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
        lblHeader.Location = new System.Drawing.Point(46, 0);
        lblHeader.Margin = new System.Windows.Forms.Padding(0);
        lblHeader.Name = "lblHeader";
        lblHeader.Size = new System.Drawing.Size(52, 13);
        lblHeader.TabIndex = 51;
        lblHeader.Text = "Header";
        // 
        // pictureBox1
        // 
        pictureBox1.Image = global::Reason.rsUI.Properties.Resources.kMlSN6PCh7();
        pictureBox1.Location = new System.Drawing.Point(3, 5);
        pictureBox1.Name = "pictureBox1";
        pictureBox1.Size = new System.Drawing.Size(38, 52);
        pictureBox1.TabIndex = 63;
        pictureBox1.TabStop = false;
        // 
        // help
        // 
        help.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        help.BackColor = System.Drawing.Color.White;
        help.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("help.BackgroundImage")));
        help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        help.Location = new System.Drawing.Point(544, 0);
        help.Name = "help";
        help.Size = new System.Drawing.Size(28, 28);
        help.TabIndex = 54;
        help.Click += new System.EventHandler(help_Click);
        // 
        // lblSubHeader
        // 
        lblSubHeader.AutoSize = true;
        lblSubHeader.Location = new System.Drawing.Point(47, 29);
        lblSubHeader.Name = "lblSubHeader";
        lblSubHeader.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
        lblSubHeader.Size = new System.Drawing.Size(400, 13);
        lblSubHeader.TabIndex = 64;
        lblSubHeader.Text = "Sub header";
        // 
        // ctlFeature_Reports_Overview
        // 
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        BackColor = System.Drawing.Color.White;
        Controls.Add(panel1);
        Controls.Add(panelTop);
        Controls.Add(panelHeader);
        Name = "ctlFeature_Reports_Overview";
        Padding = new System.Windows.Forms.Padding(23, 20, 23, 0);
        Size = new System.Drawing.Size(618, 480);
        Paint += new System.Windows.Forms.PaintEventHandler(ctlFeature_Reports_Overview_Paint);
        panelTop.ResumeLayout(false);
        panelTop.PerformLayout();
        panel1.ResumeLayout(false);
        panel1.PerformLayout();
        panelHeader.ResumeLayout(false);
        panelHeader.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
        ResumeLayout(false);
    }
  }
}
