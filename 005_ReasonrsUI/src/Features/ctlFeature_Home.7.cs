/*
 * Drives the home screen's background loading, status panel appearance and scan progress labels. A
 * thread-pool style callback loads texts and the status panel and sets `loaded` only on success. A
 * delayed callback marshals a text reload onto the UI thread. Small setters swap images, colours,
 * visibility and label positions. Animation helpers fade `lblScanType` through a lazily created
 * `AnimationManager`. Two static callbacks post the first-scan-complete alert after a delay.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUI.Managers;
using Reason.rsUICtls;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Home : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The object parameter fits a thread-pool callback and is ignored. `loaded` turns true
        /// only if both `LoadTexts` and `UpdateStatusPanel` return without throwing; on any
        /// exception it keeps its previous value and the error is logged.
        /// </summary>
        private void LoadInBackground(object state)
        {
            try
            {
                LoadTexts();
                UpdateStatusPanel();
                loaded = true;
            }
            catch (Exception ex)
            {
                LogManager.logError("ctlHome", "HomeLoad", "ERR20-4437", "Form Error", ex);
            }

        }
        

        private void LoadAfterImageRender(object g)
        {
            try
            {
                // Runs on the calling worker thread, so the 250 ms wait does not block the UI.
                Thread.Sleep(250);
                // Invoke runs `LoadTexts` on the control's UI thread and blocks until it finishes.
                // Exceptions thrown there come back through Invoke and are logged below.
                this.Invoke(new MethodInvoker(() =>
                    LoadTexts()
                 ));
             }
            catch (Exception ex)
            {
                LogManager.logError("ctlHome", "LoadAfterRender", "ERR20-5432", "Form Error", ex);
            }
            }

        private void ShowLeftPanel()
        {
            if (!this.panelLeftInner.Visible) this.panelLeftInner.Visible = true;
        }

        private void SetLicenseImageClosed()
        {
            pictLicense.Image = Properties.Resources.lock_closed_1;
        }

        private void SetLicenseImageOpen()
        {
            pictLicense.Image = Properties.Resources.lock_open_1;
        }

        private void HideBuyActivate()
        {
            panelBuyActivate.Visible = false;
        }

        private void SetProtectionImageOn()
        {
            pictProtection.Image = Properties.Resources._611;
        }

        private void SetProtectionImageOff()
        {
            pictProtection.Image = Properties.Resources._583;
        }

        private void SetDetectionsImageClean()
        {
            pictDetections.Image = Properties.Resources._588;
        }

        private void SetDetectionsImageFound()
        {
            pictDetections.Image = Properties.Resources._587;
        }

        private void HideScansHistory()
        {
            panelScansHistory.Visible = false;
        }

        private void ShowScansHistory()
        {
            panelScansHistory.Visible = true;
        }

        private void InvokeSetCountDetections()
        {
            UpdateDetectionCountText();
        }

        /// <summary>
        /// Resets both status labels to the default colour and hides the status button, the same as
        /// `HideStatusButton` does.
        /// </summary>
        private void SetStatusColorsDefault()
        {
            lblStatusHeader.ForeColor = StatusDefaultColor();
            lblStatusDetails.ForeColor = StatusDefaultColor();
            cmdStatus.Visible = false;
        }

        private void SetHeaderColorGood()
        {
            this.lblStatusHeader.ForeColor = ColorTable.ColorGood;
        }

        private void SetDetailsColorGood()
        {
            this.lblStatusDetails.ForeColor = ColorTable.ColorGood;
        }

        private void SetStatusIconGood()
        {
            pictStatusIcon.Image = Properties.Resources._511;
        }

        private void SetHeaderColorMedium()
        {
            this.lblStatusHeader.ForeColor = ColorTable.ColorMedium;
        }

        private void SetDetailsColorMedium()
        {
            this.lblStatusDetails.ForeColor = ColorTable.ColorMedium;
        }

        private void SetStatusIconMedium()
        {
            pictStatusIcon.Image = Properties.Resources._562;
        }

        private void SetHeaderColorRisk()
        {
            this.lblStatusHeader.ForeColor = ColorTable.ColorRisk;
        }

        private void SetDetailsColorRisk()
        {
            this.lblStatusDetails.ForeColor = ColorTable.ColorRisk;
        }

        private void SetStatusIconRisk()
        {
            pictStatusIcon.Image = Properties.Resources._507;
        }

        private void HideStatusButton()
        {
            cmdStatus.Visible = false;
        }

        private void SetStatusBackColor()
        {
            Program.DisplayStatues CurrentStatue = Program.LastDisplayStatus;

            if (CurrentStatue == Program.DisplayStatues.Good) panelStatus.BackColor = ColorTable.ColorGoodLight;
            else if (CurrentStatue == Program.DisplayStatues.Medium) panelStatus.BackColor = ColorTable.ColorMediumLight;
            else if (CurrentStatue == Program.DisplayStatues.Risk) panelStatus.BackColor = ColorTable.ColorRiskLight;
            panelStatus.BackColor = StatusDefaultColor();
        }

        private void SetHeaderPositionSmall()
        {
            // The small layout places the header at 14 and the details at 34. The large layout
            // uses 21 and 40, keeping the details label about 20 units below the header.
            ApplyLabelPosition(lblStatusHeader, 14);
        }

        private void SetDetailsPositionSmall()
        {
            ApplyLabelPosition(lblStatusDetails, 34);
        }

        private void SetHeaderPositionLarge()
        {
            ApplyLabelPosition(lblStatusHeader, 21);
        }

        private void SetDetailsPositionLarge()
        {
            ApplyLabelPosition(lblStatusDetails, 40);
        }

        private void SetBootScanText()
        {
            // Joins the localized preparing text, a literal tag and the current `bootscanpercent`,
            // all separated by a single space.
            lblScanType.Text = LanguageManager.GetText("HomePreparingBoot") + " " + "BootPart" + bootscanpercent.ToString();
        }

        private void AnimateScanningFile()
        {
            // With animations off, the label gets its text and any running animation is stopped,
            // so an earlier fade cannot later hide or recolour it.
            if (!Program.AnimationsEnabled)
            {
                lblScanType.Text = LanguageManager.GetText("HomeScanningFile") + " ...";
                if (animationManager != null) animationManager.Stop();
                return;
            }
            // The manager is created on first use and reused afterwards, so each new sequence goes
            // through the same instance.
            if (animationManager == null) animationManager = new AnimationManager();
            lblScanType.Text = LanguageManager.GetText("HomeScanningFile") + " ...";
            // Timeline: after 2 s the text fades to the panel's back colour over 350 ms, so it
            // blends out. After another 0.5 s the label is hidden and its colour reset to the
            // default, leaving it ready to be shown again.
            animationManager.AnimateAsync(
                new AnimationSequence(
                    new DelayAnimation(TimeSpan.FromSeconds(2)),
                    new PropertyAnimation("ForeColor", lblScanType, this.panelMain.BackColor, TimeSpan.FromMilliseconds(350), new ColorAnimator()),
                    new DelayAnimation(TimeSpan.FromSeconds(0.5)),
                    new PropertyAnimation("Visible", lblScanType, false),
                    new PropertyAnimation("ForeColor", lblScanType, ColorTable.ColorFaceOnWhiteDefault)
                ));
        }

        private void AnimateMonitoring()
        {
            // Performance mode is checked before the animation setting and takes priority. The
            // label is made visible, but its colour matches the panel background, so the text is
            // present without standing out.
            if (Program.PerformanceMode == true)
            {
                this.lblScanType.Visible = true;
                if (animationManager != null) animationManager.Stop();
                lblScanType.Text = LanguageManager.GetText("HomeMonitoringSystem") + " ...";
                this.lblScanType.ForeColor = this.panelMain.BackColor;
                return;
            }

            if (!Program.AnimationsEnabled)
            {
                if (animationManager != null) animationManager.Stop();
                this.lblScanType.ForeColor = this.panelMain.BackColor;

                lblScanType.Text = LanguageManager.GetText("HomeMonitoringSystem") + " ...";
                return;
            }
            if (animationManager == null) animationManager = new AnimationManager();
            lblScanType.Text = LanguageManager.GetText("HomeMonitoringSystem") + " ...";
            // Fades the label from whatever colour it currently has to the default text colour
            // over 350 ms. This reverses the fade-out used by `AnimateScanningFile`.
            animationManager.AnimateAsync(
                new AnimationSequence(
                    new PropertyAnimation("ForeColor", lblScanType, ColorTable.ColorFaceOnWhiteDefault, TimeSpan.FromMilliseconds(350), new ColorAnimator())
                ));
        }

        /// <summary>
        /// Calls straight through on the current thread with no marshalling, so the caller must
        /// already be on the UI thread. `InvokeSetCountDetections` works the same way.
        /// </summary>
        private void InvokeSetScanAnimation()
        {
            AnimateScanningFile();
        }

        private void UpdateScanCountText()
        {
            // With the custom format "###,###", 1234567 shows as 1,234,567 using the culture's
            // group separator, and a count of 0 produces no digits at all.
            lblScanCount.Text = LanguageManager.GetText("HomeFilesScanned") + " " + currentScanCount.ToString("###,###");
        }

        private void UpdateDetectionCountText()
        {
            // `Count()` enumerates `currentCountDetections` on each call, and the result uses the
            // same "###,###" formatting as the scan count.
            this.lblScanDetected.Text = currentCountDetections.Count().ToString("###,###");
        }

        private void HideScanProgress()
        {
            ScanProgress.Visible = false;
        }

        /// <summary>
        /// A predicate over untyped items. It casts to `ScanDetectionObject`, so any other type
        /// throws, and it returns true only for `RealtimeRemoval` entries.
        /// </summary>
        private static bool FindDetectionRemoved(object k)
        {
            return (((ScanManager.ScanDetectionObject)k).ObjectType == ScanManager.ScanDetectionObject.ObjectTypes.RealtimeRemoval);
        }

        /// <summary>
        /// Has a thread-pool callback signature, with the argument unused. The sleep runs on the
        /// worker thread. It then raises the `ScanFirstComplete` alert with the current total
        /// detections and closes any `ScanFailed` alert. Every exception is swallowed.
        /// </summary>
        private static void ShowSpamAlert(object k)
        {
            try
            {
                Thread.Sleep(1500);
                AlertManager.AddAlert(AlertManager.AlertTypes.ScanFirstComplete, ScanManager.currentScanResults.totalDetections);
                AlertManager.CloseByKey("ScanFailed", "");
            }
            catch { }

        }

        /// <summary>
        /// Identical to `ShowSpamAlert` except that the delay before the alert is 1000 ms instead
        /// of 1500 ms.
        /// </summary>
        private static void ShowSpamAlert2(object k)
        {
            try
            {
                Thread.Sleep(1000);
                AlertManager.AddAlert(AlertManager.AlertTypes.ScanFirstComplete, ScanManager.currentScanResults.totalDetections);
                AlertManager.CloseByKey("ScanFailed", "");
            }
            catch { }

        }
    }
}
