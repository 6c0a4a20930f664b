/*
 * Two reset routines put the proceed button back into its idle state (normalized text, disabled)
 * and restore the default cursor, then reset a timer. resetFix has an event-handler signature and
 * resets a different timer.
 */
using System;
using System.Windows.Forms;
using Reason.rsEngine;

namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Tool_Remediation : UserControl
    {
        private void reset()
        {
            if (!IsDisposed)
            {
                // Invoke runs this block on the control's UI thread and waits for it to finish.
                Invoke(new MethodInvoker(() =>
                {
                    toolStripButtonProceed.Text = clsDCARegistry.normalizeToolText(false);
                    toolStripButtonProceed.Enabled = false;
                    Cursor = Cursors.Default;
                }));
            }
            // This runs even when the control is disposed, because it sits outside the IsDisposed
            // check.
            resetTimer();
        }

        private void resetFix(object sender, EventArgs e)
        {
            if (!IsDisposed)
            {
                Invoke(new MethodInvoker(() =>
                {
                    toolStripButtonProceed.Text = clsDCARegistry.normalizeToolText(false);
                    toolStripButtonProceed.Enabled = false;
                    Cursor = Cursors.Default;
                }));
            }

            resetFixTimer();
        }
    }
}
