/*
 * Runs a diagnostic scan on a thread-pool thread and streams each reported line into a
 * read-only-style multiline text box. StartScan hides the buttons, shows a spinner and queues
 * ReportThread. ReportThread subscribes to the DiagnosticScan events, calls scan, queues an
 * event-log entry, and in its finally block unsubscribes and marshals back to the UI thread to
 * restore the buttons. OnReportLine appends lines through Invoke because it is called off the UI
 * thread. Once a scan ends, Save writes the text box contents to a file and Copy puts them on the
 * clipboard.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Threading;

namespace Reason.rsUI.Features
{
    public class ctlFeature_DiagnosticScan : UserControl
    {
        /// <summary>
        /// Released in Dispose together with the control's own resources.
        /// </summary>
        private IContainer components;
        private Reason.rsUICtls.BaseControls.Panel panelBottom;
        private Reason.rsUICtls.BaseControls.Button cmdStart;
        private Reason.rsUICtls.BaseControls.Button cmdCopy;
        private Reason.rsUICtls.BaseControls.Button cmdSave;
        private Reason.rsUICtls.BaseControls.TextBox textBoxReport;
        private SaveFileDialog saveFileDialog1;
        private Reason.rsUICtls.BaseControls.PictureBox loadingStart;
        private Reason.rsUICtls.BaseControls.Panel panelListOuter;
        private Reason.rsUICtls.BaseControls.Panel panelHeader;
        private Reason.rsUICtls.CommonControls.Help help;
        private Label lblHeader;
        private Reason.rsUICtls.BaseControls.Panel panelList;
        private Label lblHeaderSub;
        private Reason.rsUICtls.BaseControls.PictureBox pictureBox1;

        /// <summary>
        /// InitializeComponent must run first, because the fields are null until it creates the
        /// controls and its designer values would otherwise overwrite the styling and translated
        /// text set here. Save and Copy start hidden and only appear after a scan finishes. Any
        /// exception is logged rather than thrown, so the control can still be created if styling
        /// fails part way.
        /// </summary>
        public ctlFeature_DiagnosticScan()
        {
            try
            {
                // Set before the child controls are built, so the control paints through a back
                // buffer from the start.
                DoubleBuffered = true;

                InitializeComponent();

                lblHeader.Font = (Font)Managers.ResourceManager.Font_Default_Header;
                lblHeader.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                lblHeader.Text = Managers.LanguageManager.getTranslation((long)1302, "Diagnostic Scan");

                lblHeaderSub.Font = (Font)Managers.ResourceManager.Font_Default;
                lblHeaderSub.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                lblHeaderSub.Text = Managers.LanguageManager.getTranslation((long)0, "This tool checks your device to see if it is secure. BriraLix will ask it a number of questions and report on all security issues detected.");

                panelList.BackColor = Reason.rsUICtls.ColorTable.ColorListBorder;

                textBoxReport.Font = (Font)Managers.ResourceManager.Font_Default;
                textBoxReport.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                textBoxReport.SetInnerMargins(10, 10, 2, 10);

                cmdStart.Font = (Font)Managers.ResourceManager.Font_Default_Plus1;
                cmdStart.Text = Managers.LanguageManager.getTranslation((long)0, "Start");
                cmdStart.setButtonOK();

                cmdSave.Visible = false;
                cmdSave.Text = Managers.LanguageManager.getTranslation((long)0, "Save");
                cmdSave.setButtonOK();

                cmdCopy.Visible = false;
                cmdCopy.Text = Managers.LanguageManager.getTranslation((long)0, "Copy");
                cmdCopy.setButtonOK();

                loadingStart.Visible = false;
            }
            catch (Exception ex)
            {
                rsEngine.LogManager.logError(Program.APP_NAME, "ctlFeature_DiagnosticScan", "ctlFeature_DiagnosticScan", "", ex);
            }
        }

        /// <summary>
        /// START CLICK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            StartScan();
        }

        /// <summary>
        /// START SCAN
        /// </summary>
        private void StartScan()
        {
            // The scan itself runs on a pool thread so this returns at once and the UI stays
            // responsive. The buttons are hidden first so Start cannot be pressed again while a
            // scan is running. ReportThread later makes them visible again.
            try
            {
                if (!this.IsDisposed)
                {
                    cmdStart.Visible = false;
                    cmdSave.Visible = false;
                    cmdCopy.Visible = false;
                }
                else
                {
                    // A disposed control returns here before touching any child control, so no
                    // scan is queued.
                    return;
                }

                // START THE SCAN
                loadingStart.Visible = true;

                // CLEAR
                textBoxReport.Clear();

                // ADD THE CALLBACK
                ThreadPool.QueueUserWorkItem(new WaitCallback(ReportThread));
            }
            catch (Exception ex)
            {
                rsEngine.LogManager.logError(Program.APP_NAME, "ctlFeature_DiagnosticScan", "buttonStart_Click", "", ex);
            }
        }

        /// <summary>
        /// REPORT THREAD
        /// </summary>
        /// <param name="parameters"></param>
        private void ReportThread(object parameters)
        {
            // The handlers are attached before scan is called so lines raised during the scan
            // reach OnReportLine. The event-log entry is queued only when scan returns without
            // throwing.
            try
            {
                // ADD THE EVENTS
                Reason.rsEngine.DiagnosticScan.ReportLineEvent += new Reason.rsEngine.DiagnosticScan.ReportLineEventHandler(OnReportLine);
                // OnReportResumed has an empty body, so this event has no visible effect here.
                Reason.rsEngine.DiagnosticScan.ResumedEvent += new Reason.rsEngine.DiagnosticScan.ResumedEventHandler(OnReportResumed);

                // PERFORM THE SCAN
                Reason.rsEngine.DiagnosticScan.scan(true);

                // SEND EVENTLOG FOR THIS
                Reason.rsUtils.EventLogManager.addQueuedEventLog(new Reason.rsUtils.EventLogManager.EventLog("DIAGNOSTIC_SCAN", "", "", "", "", Reason.rsEngine.EventLogSource.CLIENT, Reason.rsEngine.EventLogSeverity.INFORMATION, Reason.rsEngine.EventLogAlertState.NO_SPECIFIC_ALERT, Reason.rsEngine.EventLogFixState.UNKNOWN, Reason.rsEngine.EventLogDebugState.NOT_USED, Reason.rsEngine.EventLogSourceServer.UNKNOWN, 0, "", ""));
            }
            catch (Exception ex)
            {
                rsEngine.LogManager.logError(Program.APP_NAME, "ctlFeature_DiagnosticScan", "buttonStart_Click", "ReportThread", ex);
            }
            finally
            {
                // REMOVE THE EVENTS
                Reason.rsEngine.DiagnosticScan.ReportLineEvent -= new Reason.rsEngine.DiagnosticScan.ReportLineEventHandler(OnReportLine);
                // A -= with a new delegate for the same method and target removes the earlier
                // subscription. Without it, this control's handlers would stay attached to the
                // DiagnosticScan events after the scan.
                Reason.rsEngine.DiagnosticScan.ResumedEvent -= new Reason.rsEngine.DiagnosticScan.ResumedEventHandler(OnReportResumed);

                // These run in finally, so the buttons return even when scan throws. Each change
                // goes through Invoke because this is the pool thread. Setting SelectionStart and
                // SelectionLength to 0 and then calling ScrollToCaret moves the report view back
                // to its first line. The IsDisposed checks skip the updates if the control was
                // closed during the scan.
                if (!this.IsDisposed) textBoxReport.Invoke((MethodInvoker)delegate { textBoxReport.SelectionStart = textBoxReport.SelectionLength = 0; textBoxReport.ScrollToCaret(); });
                if (!this.IsDisposed) loadingStart.Invoke((MethodInvoker)delegate { loadingStart.Visible = false; });
                if (!this.IsDisposed) cmdStart.Invoke((MethodInvoker)delegate { cmdStart.Visible = true; });
                if (!this.IsDisposed) cmdSave.Invoke((MethodInvoker)delegate { cmdSave.Visible = true; });
                if (!this.IsDisposed) cmdCopy.Invoke((MethodInvoker)delegate { cmdCopy.Visible = true; });
            }
        }

        /// <summary>
        /// REPORT LINE
        /// </summary>
        /// <param name="line"></param>
        private void OnReportLine(string line)
        {
            try
            {
                // Invoke blocks the scan thread until the UI thread has appended the line, so
                // lines appear in the order they are raised. For example, "A" then "B" gives
                // "A\r\nB\r\n" on Windows. Any exception, such as the control being disposed
                // between the check and the call, is swallowed so it never reaches the scan.
                if (!this.IsDisposed) textBoxReport.Invoke((MethodInvoker)delegate
                {
                    textBoxReport.AppendText(line + Environment.NewLine);
                });
            }
            catch { }
        }

        /// <summary>
        /// REPORT RESUMED
        /// </summary>
        private void OnReportResumed()
        {
        }

        /// <summary>
        /// SAVE REPORT CLICK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSaveReport_Click(object sender, EventArgs e)
        {
            try
            {
                // The name, filter and temp-folder start location are reset each time the dialog
                // opens.
                saveFileDialog1.FileName = "report-diagnostic-scan.txt";
                saveFileDialog1.Filter = "Text files (*.txt)|*.txt";
                saveFileDialog1.InitialDirectory = System.IO.Path.GetTempPath();

                // A cancelled dialog or an empty file name writes nothing. Otherwise WriteAllText
                // replaces any existing file with the current report text.
                if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
                if (String.IsNullOrEmpty(saveFileDialog1.FileName)) return;

                System.IO.File.WriteAllText(saveFileDialog1.FileName, textBoxReport.Text);
            }
            catch (Exception ex)
            {
                rsEngine.LogManager.logError(Program.APP_NAME, "ctlFeature_DiagnosticScan", "buttonSaveReport_Click", "", ex);
            }
        }

        /// <summary>
        /// COPY CLICK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCopyReport_Click(object sender, EventArgs e)
        {
            try
            {
                // Clipboard.SetText throws on an empty string. If the report is empty, the
                // exception is logged here and no toast is shown.
                Clipboard.SetText(textBoxReport.Text, TextDataFormat.Text);

                // The toast text is translated and stays for 5000 ms.
                Program.ofrmMain.CustomToast(Managers.LanguageManager.getTranslation((long)1083, "Copied to clipboard"), 5000);
            }
            catch (Exception ex)
            {
                rsEngine.LogManager.logError(Program.APP_NAME, "ctlFeature_DiagnosticScan", "buttonCopyReport_Click", "", ex);
            }
        }

        /// <summary>
        /// InitializeComponent wires this to the control's own Paint event, not to panelList. The
        /// border is drawn using the whole control's width.
        /// </summary>
        private void panelList_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Common.PaintBorder(e.Graphics, this.Width);
            }
            catch { }
        }

        private void help_Click(object sender, EventArgs e)
        {
            try
            {
                Managers.HelpManager.ShowHelp(this.ParentForm, "Diagnostic Scan", "Diagnostic Scan");
            }
            catch { }
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose. The base call runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. panelListOuter is added first, so it is docked last and its Fill
        /// takes the space left between the header docked to the top and the button bar docked to
        /// the bottom. The 23, 20, 23, 0 padding insets all three panels from the control's edges.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlFeature_DiagnosticScan));
            this.panelBottom = new Reason.rsUICtls.BaseControls.Panel();
            this.loadingStart = new Reason.rsUICtls.BaseControls.PictureBox();
            this.cmdCopy = new Reason.rsUICtls.BaseControls.Button();
            this.cmdSave = new Reason.rsUICtls.BaseControls.Button();
            this.cmdStart = new Reason.rsUICtls.BaseControls.Button();
            this.textBoxReport = new Reason.rsUICtls.BaseControls.TextBox();
            this.saveFileDialog1 = new SaveFileDialog();
            this.panelListOuter = new Reason.rsUICtls.BaseControls.Panel();
            this.panelList = new Reason.rsUICtls.BaseControls.Panel();
            this.panelHeader = new Reason.rsUICtls.BaseControls.Panel();
            this.pictureBox1 = new Reason.rsUICtls.BaseControls.PictureBox();
            this.lblHeaderSub = new Label();
            this.help = new Reason.rsUICtls.CommonControls.Help();
            this.lblHeader = new Label();
            this.panelBottom.SuspendLayout();
            ((ISupportInitialize)(this.loadingStart)).BeginInit();
            this.panelListOuter.SuspendLayout();
            this.panelList.SuspendLayout();
            this.panelHeader.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.loadingStart);
            this.panelBottom.Controls.Add(this.cmdCopy);
            this.panelBottom.Controls.Add(this.cmdSave);
            this.panelBottom.Controls.Add(this.cmdStart);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Location = new Point(23, 400);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(572, 80);
            this.panelBottom.TabIndex = 0;
            // 
            // loadingStart
            // 
            this.loadingStart.BackColor = Color.Transparent;
            this.loadingStart.Image = Reason.rsUI.Properties.Resources._24_Grey___Loading_page_spinner;
            this.loadingStart.Location = new Point(485, 25);
            this.loadingStart.Name = "loadingStart";
            this.loadingStart.Size = new Size(70, 30);
            this.loadingStart.TabIndex = 3;
            this.loadingStart.TabStop = false;
            this.loadingStart.Visible = false;
            // 
            // cmdCopy
            // 
            this.cmdCopy.BackColor = Color.FromArgb(29, 116, 225);
            this.cmdCopy.ForeColor = Color.White;
            this.cmdCopy.Location = new Point(90, 23);
            this.cmdCopy.Name = "cmdCopy";
            this.cmdCopy.Size = new Size(80, 34);
            this.cmdCopy.TabIndex = 2;
            this.cmdCopy.Text = "Copy";
            this.cmdCopy.Click += new EventHandler(this.buttonCopyReport_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.BackColor = Color.FromArgb(29, 116, 225);
            this.cmdSave.ForeColor = Color.White;
            this.cmdSave.Location = new Point(4, 23);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new Size(80, 34);
            this.cmdSave.TabIndex = 1;
            this.cmdSave.Text = "Save";
            this.cmdSave.Click += new EventHandler(this.buttonSaveReport_Click);
            // 
            // cmdStart
            // 
            this.cmdStart.BackColor = Color.FromArgb(29, 116, 225);
            this.cmdStart.ForeColor = Color.White;
            this.cmdStart.Location = new Point(470, 23);
            this.cmdStart.Name = "cmdStart";
            this.cmdStart.Size = new Size(100, 34);
            this.cmdStart.TabIndex = 0;
            this.cmdStart.Text = "Start";
            this.cmdStart.Click += new EventHandler(this.buttonStart_Click);
            // 
            // textBoxReport
            // 
            this.textBoxReport.BorderStyle = BorderStyle.None;
            this.textBoxReport.Dock = DockStyle.Fill;
            this.textBoxReport.Location = new Point(1, 1);
            this.textBoxReport.Multiline = true;
            this.textBoxReport.Name = "textBoxReport";
            this.textBoxReport.ScrollBars = ScrollBars.Both;
            this.textBoxReport.Size = new Size(560, 306);
            this.textBoxReport.TabIndex = 2;
            this.textBoxReport.Watermark = "";
            this.textBoxReport.WordWrap = false;
            // 
            // panelListOuter
            // 
            this.panelListOuter.Controls.Add(this.panelList);
            this.panelListOuter.Dock = DockStyle.Fill;
            this.panelListOuter.Location = new Point(23, 90);
            this.panelListOuter.Name = "panelListOuter";
            this.panelListOuter.Padding = new Padding(5, 0, 5, 2);
            this.panelListOuter.Size = new Size(572, 310);
            this.panelListOuter.TabIndex = 48;
            // 
            // panelList
            // 
            this.panelList.Controls.Add(this.textBoxReport);
            this.panelList.Dock = DockStyle.Fill;
            this.panelList.Location = new Point(5, 0);
            this.panelList.Name = "panelList";
            this.panelList.Padding = new Padding(1);
            this.panelList.Size = new Size(562, 308);
            this.panelList.TabIndex = 3;
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.pictureBox1);
            this.panelHeader.Controls.Add(this.lblHeaderSub);
            this.panelHeader.Controls.Add(this.help);
            this.panelHeader.Controls.Add(this.lblHeader);
            this.panelHeader.Dock = DockStyle.Top;
            this.panelHeader.Location = new Point(23, 20);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new Size(572, 70);
            this.panelHeader.TabIndex = 52;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(2, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(38, 52);
            this.pictureBox1.TabIndex = 60;
            this.pictureBox1.TabStop = false;
            // 
            // lblHeaderSub
            // 
            this.lblHeaderSub.AutoEllipsis = true;
            this.lblHeaderSub.Location = new Point(46, 29);
            this.lblHeaderSub.Name = "lblHeaderSub";
            this.lblHeaderSub.Padding = new Padding(3, 0, 3, 0);
            this.lblHeaderSub.Size = new Size(509, 38);
            this.lblHeaderSub.TabIndex = 54;
            this.lblHeaderSub.Text = "This tool checks your device to see if it is secure. BriraLix will ask it a number of questions and report on all security issues detected.";
            // 
            // help
            // 
            this.help.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.help.BackColor = Color.White;
            this.help.BackgroundImage = ((Image)(resources.GetObject("help.BackgroundImage")));
            this.help.BackgroundImageLayout = ImageLayout.Stretch;
            this.help.Location = new Point(544, 0);
            this.help.Name = "help";
            this.help.Size = new Size(28, 28);
            this.help.TabIndex = 53;
            this.help.Click += new EventHandler(this.help_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.ImageAlign = ContentAlignment.TopLeft;
            this.lblHeader.Location = new Point(46, 0);
            this.lblHeader.Margin = new Padding(0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(85, 13);
            this.lblHeader.TabIndex = 51;
            this.lblHeader.Text = "Diagnostic Scan";
            // 
            // ctlFeature_DiagnosticScan
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.panelListOuter);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelHeader);
            this.Name = "ctlFeature_DiagnosticScan";
            this.Padding = new Padding(23, 20, 23, 0);
            this.Size = new Size(618, 480);
            this.Paint += new PaintEventHandler(this.panelList_Paint);
            this.panelBottom.ResumeLayout(false);
            ((ISupportInitialize)(this.loadingStart)).EndInit();
            this.panelListOuter.ResumeLayout(false);
            this.panelList.ResumeLayout(false);
            this.panelList.PerformLayout();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
