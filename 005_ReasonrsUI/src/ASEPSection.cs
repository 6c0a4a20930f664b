using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUICtls;

namespace Reason.rsUI
{
    /// <summary>A list of startup entries, one ASEP row each, stacked top to bottom.</summary>
    internal class ASEPSection : FlowLayoutPanel
    {
        /// <summary>The font of an expanded row's header.</summary>
        internal readonly Font Bold = new Font(FontTable.FontDefault, FontStyle.Bold);
        internal readonly List<ASEPObject> ASEPObjects;

        internal ASEPSection(List<ASEPObject> entries)
        {
            ASEPObjects = entries;
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoSize = true;
            BackColor = Color.White;
            Margin = new Padding(0);
            Fill(null);
        }

        /// <summary>Builds a row for each entry; the selected entry's row opens its details.</summary>
        internal void Fill(ASEPObject selected)
        {
            SuspendLayout();
            while (Controls.Count > 0) Controls[0].Dispose();
            foreach (ASEPObject entry in ASEPObjects)
            {
                ASEP row = new ASEP(entry) { Width = Width, Margin = new Padding(0) };
                Controls.Add(row);
                if (entry == selected) row.DisplayMore();
            }
            ResumeLayout(true);
        }

        /// <summary>Takes the row's entry off the list (the row itself hides when it is repainted).</summary>
        internal void RemoveObject(ASEP row)
        {
            ASEPObjects.Remove(row.oASEPObject);
        }

        /// <summary>Lays the rows out again after the row at top changed height, keeping that row in view.</summary>
        internal void PositionHelpMessage(int top)
        {
            PerformLayout();
            foreach (Control row in Controls)
                if (row.Top == top && Parent is ScrollableControl) ((ScrollableControl)Parent).ScrollControlIntoView(row);
            Invalidate();
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            foreach (Control row in Controls) row.Width = Width;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Bold.Dispose();
            base.Dispose(disposing);
        }
    }
}
