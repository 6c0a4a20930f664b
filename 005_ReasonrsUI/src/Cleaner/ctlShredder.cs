/*
 * Provides a WinForms user control that lists files and folders for shredding and shows the active
 * shred mode. The constructor builds the designer layout first. It then styles labels, buttons and
 * the list view from the shared font, color and string tables, and sets up a grouped, owner-drawn
 * details view. RefreshModesMenu reads the active mode from a stored registry value and shows it
 * both as the link text and as the bold entry in the modes menu. Errors raised in the constructor
 * or in Dispose go to HandleException, while RefreshModesMenu and the row painting swallow their
 * errors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Reason.rsUI.Engine;
using Reason.rsUI.Properties;
using Reason.rsUICtls;
using Reason.rsUICtls.Controls;
using recycler = Reason.rsUICtls.BaseControls;

namespace Reason.rsUI.Cleaner {
    internal partial class ctlShredder : UserControl {
        /// <summary>
        /// Created with the control and released in Dispose, where it is set to null so a repeated
        /// Dispose skips it.
        /// </summary>
        private recycler.ToolTip toolTip = new recycler.ToolTip();
        private bool IsShredding;
        private ElevatedDragDropManager oElevatedDragDropManager
            ;
        private int currentLoadPercent
            ;
        /// <summary>
        /// Holds designer-created components and is disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components
            ;
        private recycler.Panel panelFooter;
        private recycler.PictureBox pictLoading;
        private recycler.Button cmdShred;
        private recycler.Panel panelList;
        private recycler.ListView listViewItems;
        private recycler.Panel panelHeader;
        private Label lblListHeaderLocation;
        private Label lblListHeaderName;
        private Label lblHeader;
        private recycler.Button cmdAddFolders;
        private recycler.Button cmdAddFiles;
        private Label lblEmpty;
        private ImageList imageTypes;
        private ImageList imageListView;
        private recycler.ContextMenuStrip menuItems;
        private ToolStripMenuItem menuItemRemove;
        private Label lblProgress;
        private recycler.Panel panelOptions;
        private recycler.LinkLabel lnkOptionModes;
        private Label lblOptionModes;
        private recycler.ContextMenuStrip contextMenuModes;

        private ToolStripMenuItem menuModeDefault;
        private ToolStripMenuItem menuModeGutmann;
        private ToolStripMenuItem menuModeDoD;
        private ToolStripMenuItem menuModeSchneier;
        private ToolStripMenuItem menuModeParanoid;
        public ctlShredder() {
            try {
                // Double buffering paints into an off-screen buffer first, which reduces flicker
                // when the control redraws.
                this.DoubleBuffered = true;

                // Must run before the styling below, since it creates every control those lines
                // touch; otherwise they would throw and land in the catch.
                this.InitializeComponent();

                #region "Properties"

                this.lblHeader.Font = FontTable.FontHeader;
                // The header is upper-cased and padded with one leading space.
                this.lblHeader.Text = " " + StringTable.StringTables.CleanerShredHeader.ToUpper();
                this.lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                this.lblListHeaderName.Font = FontTable.FontDefaultBold;
                this.lblListHeaderName.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                this.lblListHeaderName.Text = StringTable.StringTables.CleanerFileFolder.ToUpper();
                this.lblListHeaderLocation.Font = FontTable.FontDefaultBold;
                this.lblListHeaderLocation.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                this.lblListHeaderLocation.Text = StringTable.StringTables.CleanerLocation.ToUpper();
                this.panelHeader.BackColor = ColorTable.ColorListGroupBackDefault;
                this.panelList.BackColor = ColorTable.ColorControlBorderDefault;
                // The first column is 220 pixels wide and the second is 320.
                this.listViewItems.Columns.Add("Item", 220);
                this.listViewItems.Columns.Add("Name", 320, HorizontalAlignment.Left);
                // With OwnerDraw on, the list view raises draw events instead of painting its
                // items itself.
                this.listViewItems.OwnerDraw = true;
                // BeginUpdate and EndUpdate batch the group, view and hover changes into a single
                // redraw.
                this.listViewItems.BeginUpdate();
                // The keys "Files" and "Folders" identify the groups, and the headers come from
                // the string table.
                this.listViewItems.Groups.Add(new ListViewGroup("Files", StringTable.StringTables.CleanerFiles));
                this.listViewItems.Groups.Add(new ListViewGroup("Folders", StringTable.StringTables.CleanerFolders));
                this.listViewItems.ShowGroups = true;
                this.listViewItems.View = View.Details;
                this.listViewItems.HighlightOnMouseOver = false;
                this.listViewItems.EndUpdate();
                this.panelFooter.BackColor = ColorTable.ColorFooterBackDefault;
                this.cmdShred.Font = FontTable.FontDefault;
                this.cmdShred.ApplyTheme();
                this.cmdShred.Text = StringTable.StringTables.CleanerShred;
                // Starts disabled because the list starts empty.
                this.cmdShred.Enabled = false;
                this.cmdAddFiles.Font = FontTable.FontDefault;
                this.cmdAddFiles.ApplyTheme();
                this.cmdAddFiles.Text = StringTable.StringTables.CleanerAddFiles;
                this.cmdAddFolders.Font = FontTable.FontDefault;
                this.cmdAddFolders.ApplyTheme();
                this.cmdAddFolders.Text = StringTable.StringTables.CleanerAddFolders;
                this.lblEmpty.Font = FontTable.FontDefault;
                this.lblEmpty.ForeColor = ColorTable.ColorFaceOnWhiteMedium;
                this.lblEmpty.BackColor = ColorTable.ColorControlBackDefault;
                this.lblEmpty.Text = StringTable.StringTables.CleanerItemsEmpty;
                this.lblProgress.Font = FontTable.FontDefault;
                this.lblProgress.ForeColor = ColorTable.ColorFaceOnWhiteMedium;
                this.lblProgress.Text = StringTable.StringTables.ProgressShredding;
                // Hidden at start-up, so only lblEmpty and the buttons show in the idle state.
                this.lblProgress.Visible = false;
                this.menuItemRemove.Text = StringTable.StringTables.CleanerRemove;
                this.menuItemRemove.Font = FontTable.FontDefault;
                this.panelOptions.Visible = true;
                this.lblOptionModes.Font = FontTable.FontDefault;
                this.lblOptionModes.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                this.lblOptionModes.Text = StringTable.StringTables.CleanerShredModes + ":";
                // Sets lnkOptionModes.Text from the stored mode before the link's font and colors
                // are applied just below.
                this.RefreshModesMenu();
                this.lnkOptionModes.Font = FontTable.FontDefault;
                this.lnkOptionModes.ForeColor = ColorTable.ColorAccentDefault;
                this.lnkOptionModes.ForeColorStateDefault = ColorTable.ColorAccentDefault;
                this.lnkOptionModes.ActiveLinkColor = ColorTable.ColorAccentDefault;

                #endregion

            } catch (Exception ex) {
                // Reports the runtime type, the declaring type, the method name (".ctor" for a
                // constructor), a bracket constant and the exception; any styling after the
                // failing line is left undone.
                HandleException(
                        GetType().FullName,
                        MethodInfo.GetCurrentMethod().DeclaringType.FullName,
                        MethodInfo.GetCurrentMethod().Name,
                        ResourceTable.ConstSystemBracketOpen,
                        ex);
            }
        }
        

        #region "Generic Code"

        /// <summary>	
        /// Cleanup any resources being used
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                if (disposing) {
                    if ((components != null)) {
                        components.Dispose();
                    }
                    if (toolTip != null) {
                        toolTip.Dispose();
                        toolTip = null;
                    }
                }
            } catch (Exception ex) {
                HandleException(
                    GetType().FullName,
                    MethodInfo.GetCurrentMethod().DeclaringType.FullName,
                    MethodInfo.GetCurrentMethod().Name,
                    ResourceTable.ConstSystemBracketOpen,
                    ex);
            } finally {
                // Runs in finally so base cleanup happens even when disposing a component throws.
                base.Dispose(disposing);
            }
        }

        #endregion

        #region "Overridables"

        /// <summary>
        ///  Resets the Shred Modes Menu to the ActiveMode
        /// </summary>
        internal void RefreshModesMenu() {
            try {
                // The registry value is read as an integer mode number.
                int oValue = GetRegistryValue(ResourceTable.RegActiveCLMode);
                Shredder.ShredModes oMode;
                string oText;

                // Zero or negative values fall back to mode 0, and positive values are cast
                // straight to the enum without a range check.
                if (oValue <= 0) {
                    oMode = 0;
                } else {
                    oMode = (Shredder.ShredModes)oValue;
                }

                // The default text is set first and replaced only when one of the four named modes
                // matches, so an unmatched positive value keeps the default text.
                oText = StringTable.StringTables.CleanerShredModesDefault;
                if (oMode == Shredder.ShredModes.DoD)
                    oText = StringTable.StringTables.CleanerShredModesDoD;
                else if (oMode == Shredder.ShredModes.Schneier)
                    oText = StringTable.StringTables.CleanerShredModesSchneier;
                else if (oMode == Shredder.ShredModes.Gutmann)
                    oText = StringTable.StringTables.CleanerShredModesGutmann;
                else if (oMode == Shredder.ShredModes.Paranoid)
                    oText = StringTable.StringTables.CleanerShredModesParanoid;
                this.lnkOptionModes.Text = oText;

                this.menuModeDefault.Text = StringTable.StringTables.CleanerShredModesDefault;
                // The active mode's entry is shown in bold. A positive value that matches none of
                // the compared modes bolds no entry at all.
                this.menuModeDefault.Font = (int)oMode == 0 ? FontTable.FontDefaultBold : FontTable.FontDefault;

                this.menuModeDoD.Text = StringTable.StringTables.CleanerShredModesDoD;
                this.menuModeDoD.Font = oMode == Shredder.ShredModes.DoD ? FontTable.FontDefaultBold : FontTable.FontDefault;

                this.menuModeSchneier.Text = StringTable.StringTables.CleanerShredModesSchneier;
                this.menuModeSchneier.Font = oMode == Shredder.ShredModes.Schneier ? FontTable.FontDefaultBold : FontTable.FontDefault;

                this.menuModeGutmann.Text = StringTable.StringTables.CleanerShredModesGutmann;
                this.menuModeGutmann.Font = oMode == Shredder.ShredModes.Gutmann ? FontTable.FontDefaultBold : FontTable.FontDefault;

                this.menuModeParanoid.Text = StringTable.StringTables.CleanerShredModesParanoid;
                this.menuModeParanoid.Font = oMode == Shredder.ShredModes.Paranoid ? FontTable.FontDefaultBold : FontTable.FontDefault;
                
            } catch {

            }

        }

        #endregion

        #region "Private Methods"

        /// <summary>
        /// Paints only the row background, not any text, and uses the item-level draw arguments.
        /// </summary>
        private void ListViewItems_DrawSubItem(object sender, DrawListViewItemEventArgs e) {
            try {
                // Skips painting unless the list view reports it is inside its WM_PAINT handling.
                if (!this.listViewItems.isInWmPaintEvent)
                    return;
                // The fill rectangle is 68 pixels wider than the item bounds, so a 300-pixel row
                // is filled 368 pixels wide.
                Rectangle rc = e.Bounds,
                    RectPreserve = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width + 68, e.Bounds.Height);
                // Selected rows take the list view's own selected color, whatever the row's index.
                if ((e.State & ListViewItemStates.Selected) != 0) {
                    using (var brush = new SolidBrush(this.listViewItems.SelectedItemColor)) {
                        e.Graphics.FillRectangle(brush, RectPreserve);
                    }

                } else {
                    // Even indexes such as 0 and 2 use ColorListOddDefault, and odd indexes use
                    // the control back color, which gives alternating stripes.
                    using (var brush = new SolidBrush(e.ItemIndex % 2 == 0
                                    ? ColorTable.ColorListOddDefault : ColorTable.ColorControlBackDefault)) {
                        // The brush lives in a using block, so it is disposed after each fill.
                        e.Graphics.FillRectangle(brush, RectPreserve);
                    }
                }
            } catch {

            }
        }
        #endregion

    }

}
