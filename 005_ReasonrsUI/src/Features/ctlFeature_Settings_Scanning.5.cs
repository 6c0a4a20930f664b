/*
 * Applies scanning schedule settings to one named scheduled-scan task: the caller fills the
 * fields, then the method deletes the task or creates it from them, logging any failure instead of
 * throwing.
 */
using System;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUI.Managers;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Settings_Scanning : UserControl
    {
        private sealed class dd
        {

            /// <summary>
            /// Set these fields before calling wk; the interval, hour and minute are passed to task
            /// creation unchanged.
            /// </summary>
            public bool EnableSchedule;
            public int daysInterval;
            public int hour;
            public int minute;

            public void wk(object ignoredState)
            {
                try
                {
                    // Both branches use the same task name, so disabling removes the very task
                    // that enabling creates.
                    if (!EnableSchedule)
                    {
                        AutomationManager.deleteTaskScan(AutomationManager.ScheduledScanName);
                    }
                    else
                    {
                        AutomationManager.createScheduledScan(AutomationManager.ScheduledScanName, AutomationManager.ScheduledScanDescription, daysInterval, hour, minute, 0);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from either branch are logged with four looked-up texts and not
                    // rethrown.
                    LogManager.logError(
                        GetText(86),
                        GetText(297792),
                        GetText(298004),
                        GetText(173032),
                        ex
                    );
                }
            }

            private static string GetText(int id)
            {
                return (string)PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(id);
            }

        }
    }
}
