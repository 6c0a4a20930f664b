using System;
using System.Drawing;
using System.Windows.Forms;
using Reason.rsEngine;

namespace Reason.rsUI
{
    /// <summary>
    /// The window of the pop-up alerts (see AlertManager): the cards stack upwards from the bottom right corner of the
    /// screen, at most three at a time (a new one pushes out the oldest). The window hides when its last card closes.
    /// </summary>
    internal class frmAlerts : BaseControls.frmBase
    {
        internal bool IsAdding;
        private const int MaxAlerts = 3;
        private readonly FlowLayoutPanel panelAlerts = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, Location = Point.Empty, Margin = Padding.Empty };

        internal frmAlerts()
        {
            HeaderHeight = 0;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            Controls.Add(panelAlerts);
        }

        protected override bool ShowWithoutActivation => true;

        /// <summary>Adds the card; key and value (its type name and subject) let CloseByKey find it.</summary>
        internal void AddAlert(Control alert, string key, string value)
        {
            try
            {
                IsAdding = true;
                alert.Tag = new[] { key, value };
                alert.Margin = new Padding(0, 0, 0, 6);
                panelAlerts.Controls.Add(alert);
                panelAlerts.Controls.SetChildIndex(alert, 0);
                while (panelAlerts.Controls.Count > MaxAlerts)
                    RemoveAlert(panelAlerts.Controls[MaxAlerts], null);
                place();
                if (!Visible) Show();
            }
            catch (Exception ex)
            {
                LogManager.logError("frmAlerts", "AddAlert", key, value, ex);
            }
            finally { IsAdding = false; }
        }

        internal void RemoveAlert(Control alert, object alertObject)
        {
            panelAlerts.Controls.Remove(alert);
            alert.Dispose();
            if (panelAlerts.Controls.Count == 0) Hide();
            else place();
        }

        internal void CloseByKey(string key, string value)
        {
            for (int i = panelAlerts.Controls.Count - 1; i >= 0; i--)
            {
                string[] tag = panelAlerts.Controls[i].Tag as string[];
                if (tag != null && (string.Equals(tag[0], key, StringComparison.OrdinalIgnoreCase) || string.Equals(tag[1], key, StringComparison.OrdinalIgnoreCase))
                    && (string.IsNullOrEmpty(value) || string.Equals(tag[1], value, StringComparison.OrdinalIgnoreCase)))
                    RemoveAlert(panelAlerts.Controls[i], null);
            }
        }

        private void place()
        {
            ClientSize = panelAlerts.PreferredSize;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width - 10, area.Bottom - Height - 10);
        }
    }
}
