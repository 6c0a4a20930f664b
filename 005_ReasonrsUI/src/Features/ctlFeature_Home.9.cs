/*
 * Refreshes the home panel's status areas: real-time protection, detection history, last quick and
 * full scan dates, the scheduled scan and the title status with its scan button. Each UpdateStatus
 * or LoadStatus method builds its text and colors on the calling thread from Program settings and
 * the engine's stored last-scan results. It then posts the control changes through BeginInvoke so
 * they run on the control's UI thread. Clicking the status button reads the main UI's IsScanning
 * state at that moment and either starts a quick scan or stops the running one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Timers;
using System.Xml.XPath;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Home : UserControl
    {
        /// <summary>
        /// Header and details are fixed text; only the header color varies, good when the RTP
        /// setting is on and risk otherwise.
        /// </summary>
        private void UpdateStatus_Protection()
        {
            string header = "Real-Time Protection";
            string details = "The rsEngine anti-malware engine is ready to scan your computer!";
            string action = "";

            // Determine color based on status
            Color statuscolor;
            if (Program.m_UI_settings.RTP)
                statuscolor = Program.rsUI_GoodTextColor;
            else
                statuscolor = Program.rsUI_RiskTextColor;

            // Apply Changes
            this.BeginInvoke(new Action(() => {
                lblProtectionHeader.Text = header;
                lblProtectionHeader.ForeColor = statuscolor;
                lblProtectionDetails.Text = details;
                lnkProtection.Text = action;
                // The link shows only when the action text is non-empty and the build is a debug
                // release, so with action set to the empty string it stays hidden.
                lnkProtection.Visible = (action.Length > 0 && Program.IsDebugRelease());
            }));
        }

        private void UpdateStatus_Detections()
        {
            
            // Every stored result that Program.IsFoundThreat accepts counts as a detection.
            List<Reason.rsEngine.ScanManager.ScanResult> LastScans = Program.m_Engine.LoadContainer_LastScans();

            string header = "Detection History";
            string details = "No threats detected on this computer.";
            Color statuscolor = Program.rsUI_GoodTextColor;

            // Compute all threats
            List<Reason.rsEngine.ScanManager.ScanResult> AllDetections = LastScans.FindAll(r => Program.IsFoundThreat(r.ThreatStatus));

            // Check All Scans
            if (AllDetections.Count > 0)
            {
                // The localized format string receives the detection count, so three matching
                // results pass "3" as its first argument.
                details = String.Format(Program.rsUI_GlobalSettings.GetLanguageString("exp_threat_found"), AllDetections.Count.ToString());

                // The header is picked by priority: any Corrupted detection wins, then any
                // Encrypted, then any of Malware, Physical, Remote or Tracking. For example, one
                // Encrypted and one Malware result give the encrypted header in the medium color.
                if (AllDetections.FindAll(r => r.ThreatStatus == rsEngine.Enums.ThreatStatus.Corrupted).Count() > 0)
                {
                    header = Program.rsUI_GlobalSettings.GetLanguageString("exp_threat_found_corrupted");
                    statuscolor = Program.rsUI_MediumTextColor;
                }
                else if (AllDetections.FindAll(r => r.ThreatStatus == rsEngine.Enums.ThreatStatus.Encrypted).Count() > 0)
                {
                    header = Program.rsUI_GlobalSettings.GetLanguageString("exp_threat_found_encrypted");
                    statuscolor = Program.rsUI_MediumTextColor;
                }
                else if (AllDetections.FindAll(r => (r.ThreatStatus == rsEngine.Enums.ThreatStatus.Malware || r.ThreatStatus == rsEngine.Enums.ThreatStatus.Physical || r.ThreatStatus == rsEngine.Enums.ThreatStatus.Remote || r.ThreatStatus == rsEngine.Enums.ThreatStatus.Tracking)).Count() > 0)
                {
                    header = Program.rsUI_GlobalSettings.GetLanguageString("exp_threat_risk_found");
                    statuscolor = Program.rsUI_RiskTextColor;
                }
                else
                {
                    // Detections outside the listed groups keep the good color set at the start
                    // and only change the header.
                    header = Program.rsUI_GlobalSettings.GetLanguageString("exp_threat_low_found");
                }
            }
            else
            {
                // With no detections both strings are fixed and the color stays good.
                header = "You're System is Secure.";
                details = "No threats are detected on the system.";
            }

            // Apply Changes
            this.BeginInvoke(new Action(() =>
            {
                lblDetectionsHeader.Text = header;
                lblDetectionsHeader.ForeColor = statuscolor;
                lblDetectionsDetails.Text = details;
            }));
        }

        private void UpdateStatus_LastScan()
        {
            List<Reason.rsEngine.ScanManager.ScanResult> Scans = Program.m_Engine.LoadContainer_LastScans();

            // LastOrDefault returns the final matching entry in list order, or null when no scan
            // of that type is stored.
            Reason.rsEngine.ScanManager.ScanResult LastQuick = Scans.LastOrDefault(r => r.ScanType == Reason.rsEngine.ScanManager.ScanTypes.Quick);
            Reason.rsEngine.ScanManager.ScanResult LastFull = Scans.LastOrDefault(r => r.ScanType == Reason.rsEngine.ScanManager.ScanTypes.Full);

            // The quick-scan label is always updated, falling back to the localized not-scanned
            // text.
            string display = Program.rsUI_GlobalSettings.GetLanguageString("grd_notscanned");

            if(LastQuick!= null)
            {
                display = LastQuick.EndDate.ToShortDateString();
            }

            
            this.BeginInvoke(new Action(() => {
                lblLastScanQuick.Text = display;
            }));

            // The full-scan label is touched only when a full scan exists; otherwise its text and
            // visibility are left as they were.
            if (LastFull != null)
            {
                string fullDisplay = LastFull.EndDate.ToShortDateString();
                
                // Apply Changes
                this.BeginInvoke(new Action(() =>
                {
                    lblLastScanFull.Text = fullDisplay;
                    lblLastScanFull.Visible = true;
                }));
            }
        }

        #region Present Last Scan
        private void LoadLastScan()
        {
            
        }

        #endregion
        #region Next Scheduled Scan

        private void UpdateStatus_NextScanSchedule()
        {
            string Schedule = Program.rsUI_GlobalSettings.GetLanguageString("grd_none");
            // When scheduling is on, the stored Scheduler_Time string is shown as it is; otherwise
            // the localized "none" text is shown.
            if (Program.m_UI_settings.Scheduler_Enable == true)
            {
                Schedule = Program.m_UI_settings.Scheduler_Time;
            }

            // Apply Changes
            this.BeginInvoke(new Action(() =>
            {
                lnkNextScheduledScan.Text = Schedule;
            }));
        }
        #endregion

        #region  Title Status
        private void LoadStatus()
        {
            string Header = "System Secure";
            // Details append the engine identification requested with "s".
            string Details = "Anti-Malware protection for Windows " + Program.GetEngineIdentification("s");
            string ButtonText = Program.rsUI_GlobalSettings.GetLanguageString("btn_scan");
            // Both branches below overwrite these defaults: idle shows the quick scan label at 160
            // px, while scanning shows the stop label at 48 px.
            int ButtonWidth = 48;

            // Value for Quick Scan button
            if (Program.GetMainUI().IsScanning() == false)
            {
                ButtonText = Program.rsUI_GlobalSettings.GetLanguageString("btn_quickscan");
                ButtonWidth = 160;
            }
            else
            {
                ButtonText = Program.rsUI_GlobalSettings.GetLanguageString("btn_stop");
                ButtonWidth = 48;
            }

            // Apply Changes
            this.BeginInvoke(new Action(() => {
                lblStatusHeader.Text = Header;
                lblStatusDetails.Text = Details;
                cmdStatus.Text = ButtonText;
                // DisplayThreatStatus is queried up to three times; a value other than Good,
                // Medium or Risk leaves the button style unchanged.
                if (Program.DisplayThreatStatus() == Program.DisplayStatues.Good)
                    cmdStatus.setButtonOKGood();
                else if (Program.DisplayThreatStatus() == Program.DisplayStatues.Medium)
                    cmdStatus.setButtonOKMedium();
                else if (Program.DisplayThreatStatus() == Program.DisplayStatues.Risk)
                    cmdStatus.setButtonOKRisk();
                cmdStatus.Width = ButtonWidth;
                // Right-aligns the button 24 px from the panel edge; a 600 px panel with a 160 px
                // button gives Left 416.
                cmdStatus.Left = panelStatus.Width - ButtonWidth - 24;
                cmdStatus.Visible = true;
                // Shrinks the details label to leave room for the button plus 40 px; a 600 px
                // panel, 160 px button and label Left of 20 give width 380.
                lblStatusDetails.Width = panelStatus.Width - ButtonWidth - lblStatusDetails.Left - 40;
            }));

        }
        #endregion

        #region Status Action
        private void cmdStatus_Click(object sender, EventArgs e)
        {
            // Because the state is read at click time, the same button both starts and stops
            // scans, matching the label LoadStatus set.
            if (Program.GetMainUI().IsScanning() == false)
            {
                List<string> Paths = new List<string>();
                // A quick scan is requested with the single path entry "quick".
                Paths.Add("quick");
                ScanStart(Reason.rsEngine.ScanManager.ScanTypes.Quick, Paths);
            }
            else
            {
                Program.GetMainUI().Scan_Stop();
            }
        }
        #endregion

        #region Button Action

        private void ScanStart(Reason.rsEngine.ScanManager.ScanTypes ScanType, List<string> Paths)
        {
            // When the noscan command-line switch is present, the request is dropped without
            // starting a scan.
            if (Program.CommandLine_SwitchIsPresent("noscan") == true) { return; }
            Program.GetMainUI().Scan_Initiate(ScanType, Paths);
        }


        #endregion
    }
}
