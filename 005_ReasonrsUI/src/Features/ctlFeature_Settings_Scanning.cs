using System.Windows.Forms;

namespace Reason.rsUI.Features
{
	public partial class ctlFeature_Settings_Scanning : System.Windows.Forms.UserControl
	{

		/// <summary>
		/// Starts false, so any code that reads it sees the page as not yet loaded until something
		/// sets it.
		/// </summary>
		private bool didload = false;

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// The page scrolls with this custom scrollbar from Reason.rsUICtls rather than the
		/// standard Windows Forms one.
		/// </summary>
		private Reason.rsUICtls.BaseControls.VScrollBar ctlVScrollBar;
		// The page's controls are declared once, in the designer part.
	}
}
