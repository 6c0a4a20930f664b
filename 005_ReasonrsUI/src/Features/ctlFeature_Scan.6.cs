/*
 * Runs a background callback that pauses, then posts a scan-category update to the UI thread, and
 * writes the scan and detection counts into their labels.
 */
using System.Linq;
using System.Windows.Forms;

namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Scan : UserControl
    {
        private void scanCancelWorker(object state)
        {
            sleep(250);
            // BeginInvoke queues the update on the label's owning thread without blocking this
            // worker.
            lblScanCategory.BeginInvoke(new MethodInvoker(invokeUpdateScanCategory));
        }

        private void invokeUpdateScanCategory()
        {
            add_UpdateScanCategory();
        }

        private void invokeRefreshScan()
        {
            refreshScan();
        }

        private void setScanCountText()
        {
            lblScanCount.Text = currentScanCount.ToString("");
        }

        private void setScanDetectionsText()
        {
            // Count() re-enumerates the detections each call.
            lblScanDetections.Text = currentCountDetections.Count().ToString();
        }
    }
}
