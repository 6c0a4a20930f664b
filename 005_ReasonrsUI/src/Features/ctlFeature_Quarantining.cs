using System;
using System.Drawing;
using System.Windows.Forms;
using Reason.rsUICtls;

namespace Reason.rsUI.Features
{
    /// <summary>
    /// The busy page frmMain lays over its feature panel while detections are quarantined: what is being
    /// done, "item N of total" and a bar of the items done.
    /// </summary>
    internal class ctlFeature_Quarantining : UserControl
    {
        private readonly Label lblDetails = new Label(), lblCount = new Label();
        private readonly Reason.rsUICtls.BaseControls.ProgressBar progressBar = new Reason.rsUICtls.BaseControls.ProgressBar();
        private int totalItems, currentItem;

        internal ctlFeature_Quarantining()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            lblDetails.Font = FontTable.FontHeaderSmall;
            lblCount.Font = FontTable.FontDefault;
            foreach (Label label in new[] { lblDetails, lblCount })
            {
                label.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                label.TextAlign = ContentAlignment.MiddleCenter;
                label.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            }
            progressBar.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            progressBar.PercentageAlpha = 0;
            Controls.Add(lblDetails);
            Controls.Add(progressBar);
            Controls.Add(lblCount);
            Resize += (s, e) => layout();
            layout();
        }

        internal string DetailsText { get { return lblDetails.Text; } set { lblDetails.Text = value; } }

        internal int TotalItems { get { return totalItems; } set { totalItems = Math.Max(0, value); show(); } }

        /// <summary>The item being handled, 1-based; kept within 1..TotalItems.</summary>
        internal int CurrentItem { get { return currentItem; } set { currentItem = Math.Max(1, Math.Min(value, Math.Max(1, totalItems))); show(); } }

        private void show()
        {
            lblCount.Text = totalItems > 0 ? currentItem + " / " + totalItems : "";
            progressBar.Value = totalItems > 0 ? currentItem * 100 / totalItems : 0;
        }

        private void layout()
        {
            int middle = Height / 2, width = Width * 2 / 3, left = (Width - width) / 2;
            lblDetails.SetBounds(left, middle - 50, width, 30);
            progressBar.SetBounds(left, middle - 12, width, 10);
            lblCount.SetBounds(left, middle + 6, width, 24);
        }
    }
}
