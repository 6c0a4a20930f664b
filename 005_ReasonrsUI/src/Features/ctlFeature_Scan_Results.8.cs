/*
 * Adds to the partial user control a nested enum with three values for kinds of scan results.
 */
using System.Windows.Forms;
using Reason.rsUICtls;
using Reason.rsUI.Managers;
using Reason.rsUI.Properties;
using Reason.rsUtils;
using Reason.rsEngine;
using static Reason.rsEngine.ScanManager;
using static Reason.rsUtils.SubscriptionManager;

namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Scan_Results : UserControl
    {
        /// <summary>
        /// It has no access modifier, so it is private to this class, and its values default to 0,
        /// 1 and 2 in declaration order.
        /// </summary>
        enum ScanResultsTypes
        {
            CurrentScan,
            PastScan,
            ScanDetections
        }
    }
}
