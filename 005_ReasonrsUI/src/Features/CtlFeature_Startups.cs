/*
 * Builds a user control that lists startup entries in an owner-drawn list, with a header, a
 * details pane, a context menu and a remove button. The constructor styles and localizes each
 * control from shared font, color and language tables, sets the show-Windows toggle from a saved
 * setting, and attaches a custom vertical scroll bar to the list. The load handler calls
 * RefreshList, which sets a wait cursor and queues LoadItems on a thread-pool thread, so the
 * loading work runs off the UI thread. Dispose frees the image list, tooltip and scroll bar before
 * the base class does, and errors inside each method body are logged rather than thrown.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Reason.rsEngine;
using Reason.rsUICtls;
using Reason.rsUI.Features;
using Reason.rsUICtls.BaseControls;
using Reason.rsUICtls.CommonControls;
using Reason.rsUICtls.HtmlRenderer;
using Reason.rsUtils;
using Reason.rsUI.Managers;

namespace Reason.rsUI.Features {
	internal partial class ctlFeature_Startups
		: UserControl {
		/// <summary>
		/// Progress flags for loading and removing; all three are false when the control is
		/// created.
		/// </summary>
		private bool didload = false, loading = false, removing = false;
		/// <summary>
		/// Current selection; it starts as null and -1, with nothing chosen.
		/// </summary>
		private ASEPObject SelectedASEPObject = null;
		private int SelectedIndex = -1;
		private Reason.rsUICtls.BaseControls.ToolTip toolTip = new Reason.rsUICtls.BaseControls.ToolTip();
		/// <summary>
		/// Created in the constructor rather than by InitializeComponent, so Dispose frees it by
		/// hand.
		/// </summary>
		private Reason.rsUICtls.BaseControls.VScrollBar ctlVScrollBar;

		/// <summary>
		/// Disposed first in Dispose, before the fields that are released one by one.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Reason.rsUICtls.BaseControls.Panel panelMain;
		private Reason.rsUICtls.BaseControls.Panel panelFooter;
		private Reason.rsUICtls.BaseControls.Button cmdRemove;
		private Reason.rsUICtls.BaseControls.Panel panelList;
		private Reason.rsUICtls.BaseControls.ListView listViewItems;
		private System.Windows.Forms.ImageList imageListView;
		private Reason.rsUICtls.BaseControls.Panel panelListHeader;
		private System.Windows.Forms.Label lblListHeaderRisk;
		private System.Windows.Forms.Label lblListHeaderDetails;
		private Reason.rsUICtls.BaseControls.ContextMenuStrip menuItems;
		private System.Windows.Forms.Label lblProgress;
		private System.Windows.Forms.ToolStripMenuItem menutItemDetails;
		private System.Windows.Forms.ToolStripMenuItem menutItemOpen;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem menuItemProperties;
		private System.Windows.Forms.ImageList imageListIcons;
		private System.Windows.Forms.ToolStripMenuItem menuItemEnable;
		private System.Windows.Forms.Label lblListHeaderFile;
		private Reason.rsUICtls.BaseControls.Panel panelDetails;
		private Reason.rsUICtls.HtmlRenderer.HtmlLabel htmlDetails;
		private Reason.rsUICtls.BaseControls.PictureBox pictDetails;
		private Reason.rsUICtls.BaseControls.Panel panelHeader;
		private Reason.rsUICtls.CommonControls.Help help;
		private System.Windows.Forms.Label lblSubHeader;
		private System.Windows.Forms.Label lblHeader;
		private Reason.rsUICtls.BaseControls.ProgressBar progressBar;
		private Reason.rsUICtls.BaseControls.Toggle toggleShowWindows;
		private Reason.rsUICtls.BaseControls.PictureBox pictureBox1;
		private Reason.rsUICtls.BaseControls.PictureBox loadingRemove;
		private Reason.rsUICtls.BaseControls.PictureBox pictLoading;
		private System.Windows.Forms.Label lblLoading;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ctlFeature_Startups() {
			try {
				// Set before InitializeComponent so that painting is double-buffered from the
				// start.
				this.DoubleBuffered = true;
				InitializeComponent();

				panelHeader.BackColor = ColorTable.ColorHeaderBackDefault;
				// Copies the header color set on the line above, so this order must be kept.
				help.BackColor = panelHeader.BackColor;
				lblHeader.Font = FontTable.FontHeader;
				lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				lblHeader.Text = LanguageManager.GetString("Startups_Header", "[Header]");
				lblSubHeader.Font = FontTable.FontDefault;
				lblSubHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				lblSubHeader.Text = LanguageManager.GetString("Startups_SubHeader", "[SubHeader]");

				// The loading picture and label start visible, so a loading state shows before any
				// items are listed.
				pictLoading.BackColor = Color.White;
				pictLoading.Visible = true;
				lblLoading.Font = FontTable.FontDefault;
				lblLoading.ForeColor = ColorTable.ColorAccentDefault;
				lblLoading.Text = LanguageManager.GetString("Startups_Loading", "[Loading]");
				lblLoading.BackColor = Color.White;
				lblLoading.Visible = true;

				lblListHeaderDetails.Font = FontTable.FontListHeader;
				lblListHeaderDetails.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				lblListHeaderDetails.Text = LanguageManager.GetString("Startups_ColDetails", "[Details]");
				lblListHeaderFile.Font = FontTable.FontListHeader;
				lblListHeaderFile.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				lblListHeaderFile.Text = LanguageManager.GetString("Startups_ColFile", "[File]");
				lblListHeaderRisk.Font = FontTable.FontListHeader;
				lblListHeaderRisk.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				lblListHeaderRisk.Text = LanguageManager.GetString("Startups_ColRisk", "[Risk]");
				panelListHeader.BackColor = ColorTable.ColorListGroupBackDefault;
				panelList.BackColor = ColorTable.ColorControlBorderDefault;

				listViewItems.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				// Three columns of 340, 160 and 100 pixels, 600 in all; the header labels above
				// the list carry the localized titles.
				listViewItems.Columns.Add("[Details]", 340);
				listViewItems.Columns.Add("[Column2]", 160);
				listViewItems.Columns.Add("[Column3]", 100);
				listViewItems.FullRowSelect = true;
				// BeginUpdate and EndUpdate group these property changes into one repaint; with
				// OwnerDraw on, the list's draw events must paint each row.
				listViewItems.BeginUpdate();
				listViewItems.HideSelection = false;
				listViewItems.OwnerDraw = true;
				listViewItems.EndUpdate();

				lblProgress.Font = FontTable.FontDefault;
				lblProgress.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				lblProgress.Text = LanguageManager.GetString("Startups_Progress", "[Loading]");
				lblProgress.Visible = false;
				panelFooter.BackColor = Color.White;
				// Takes the footer color set on the line before.
				progressBar.BackColor = panelFooter.BackColor;

				cmdRemove.Font = FontTable.FontDefaultBold;
				// Raises the button in the z-order above overlapping siblings.
				cmdRemove.BringToFront();
				cmdRemove.Text = LanguageManager.GetString("Startups_Remove", "[Remove]");

				menuItems.Font = FontTable.FontDefault;
				menuItems.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				menuItemEnable.Text = LanguageManager.GetString("Startups_Enable", "[Enable]");
				menuItemEnable.Font = FontTable.FontDefaultBold;
				menutItemDetails.Text = LanguageManager.GetString("Startups_Details", "[ShowDetails]");
				menutItemDetails.Font = FontTable.FontDefault;
				menuItemProperties.Text = LanguageManager.GetString("Startups_Properties", "[Properties]");
				menuItemProperties.Font = FontTable.FontDefault;
				menutItemOpen.Text = LanguageManager.GetString("Startups_Open", "[Open]");
				menutItemOpen.Font = FontTable.FontDefault;

				toggleShowWindows.Font = FontTable.FontDefault;
				toggleShowWindows.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				toggleShowWindows.BackColor = panelHeader.BackColor;
				// Checked only when the stored string is exactly "True"; any other returned value
				// leaves the toggle unchecked.
				toggleShowWindows.Checked = Settings.getSettingString("ShowWindowsStartups") == "True";
				toolTip.SetToolTip(toggleShowWindows, LanguageManager.GetString("Startups_ShowWindowsTip", "[ShowWindowsTip]"));

				// AutoSize off keeps the designer size, and the details text starts empty.
				htmlDetails.AutoSize = false;
				htmlDetails.Text = "";
				// With single selection, one item at a time matches the single SelectedIndex and
				// SelectedASEPObject fields.
				listViewItems.MultiSelect = false;

				// Added to panelList and then attached to the list view, so it sits beside the
				// list rather than inside it.
				ctlVScrollBar = new Reason.rsUICtls.BaseControls.VScrollBar();
				panelList.Controls.Add(ctlVScrollBar);
				ctlVScrollBar.AttachTo(listViewItems);
			} catch (Exception ex) { LogManager.logError("Features", "W313pJV", "W313pJV", "QZdhmjV", ex); }
			return;
			}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing) {
			// The inner catch logs cleanup errors, and the finally makes sure base.Dispose runs
			// even then.
			try {
				try {
					if (disposing) {
						if (components != null) {
							components.Dispose();
						}
						if (imageListIcons != null) {
							// Images are cleared before the list is disposed, and each field is
							// set to null so a second Dispose skips it.
							imageListIcons.Images.Clear();
							imageListIcons.Dispose();
							imageListIcons = null;
						}
						if (toolTip != null) {
							toolTip.Dispose();
							toolTip = null;
						}
						if (ctlVScrollBar != null) {
							ctlVScrollBar.Dispose();
							ctlVScrollBar = null;
						}
					}
				} catch (Exception ex) { LogManager.logError("Features", "W313pJV", "Dispose", "QZdhmjV", ex); }
			} finally {
				base.Dispose(disposing);
			}
			}

		/// <summary>
		/// Starts the background fill; an error here is logged and the control stays in its loading
		/// state.
		/// </summary>
		private void ctlFeature_Startups_Load(object sender, EventArgs ea) {
			try {
				this.RefreshList();
			} catch (Exception ex) { LogManager.logError("Features", "W313pJV", "O63ls5V", "QZdhmjV", ex); }
			return;
			}

		/// <summary>
		/// Returns right away: the work item gets a null state object and runs LoadItems on a pool
		/// thread while the wait cursor shows.
		/// </summary>
		private void RefreshList() {
			try {
				this.Cursor = Cursors.WaitCursor;
				ThreadPool.QueueUserWorkItem(new WaitCallback(LoadItems));
			} catch (Exception ex) { LogManager.logError("Features", "W313pJV", "RefreshList", "QZdhmjV", ex); }
			}


		/// <summary>
		/// Load progress as a percentage, starting at 0.
		/// </summary>
		private int currentLoadPercent = 0;
		private bool inhibitAutoCheck = false;
	}
}
