/*
 * A user control page that shows a three-column list (name, publisher, risk) with an HTML details
 * pane, a hidden remove button and a context menu, all styled and captioned from the shared color,
 * font and language tables in the constructor. The list starts hidden behind a loading picture and
 * label, with a custom vertical scroll bar attached to it. When the control's visibility changes
 * and no load is flagged, FeatureLoad queues LoadListContent on the thread pool, so the list
 * content is filled off the UI thread. The loading and didload flags are shared between these
 * steps. Dispose releases the tooltip, images, scroll bar and menu that the control holds.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using Reason.rsUICtls.BaseControls;
using Reason.rsUICtls.CommonControls;
using Reason.rsUICtls.HtmlRenderer;
using Reason.rsUICtls.HtmlRenderer.Core.Entities;

using Reason.rsUI.Features;

using Reason.rsEngine;
using Reason.rsUI.Managers;
using static Reason.rsEngine.ProgramsManager;
using static Reason.rsEngine.ScanObject;

using Reason.rsUICtls;

namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Programs : UserControl
    {
        /// <summary>
        /// Single tooltip instance for the page; Dispose destroys it and sets the field to null, so
        /// it must not be used after disposal.
        /// </summary>
        Reason.rsUICtls.BaseControls.ToolTip toolTip = new Reason.rsUICtls.BaseControls.ToolTip();

        /// <summary>
        /// Set to true by FeatureLoad after it has queued a load.
        /// </summary>
        bool didload = false;
        /// <summary>
        /// Read through the Loading property; this_VisibleChanged skips queuing a load while it is
        /// true, and FeatureLoad clears it as soon as the work item is queued.
        /// </summary>
        bool loading = false;
        /// <summary>
        /// Exposed read-only through the Uninstalling property.
        /// </summary>
        bool uninstalling = false;

        int EstimatedProgramCount = 0;
        Reason.rsEngine.ProgramsManager.Program SelectedProgram = null;
        /// <summary>
        /// Starts at -1, meaning no row is selected yet.
        /// </summary>
        int SelectedIndex = -1;

        /// <summary>
        /// Custom scroll bar created in the constructor, placed in panelList and attached to
        /// listViewItems; Dispose destroys it.
        /// </summary>
        Reason.rsUICtls.BaseControls.VScrollBar ctlVScrollBar;
        int loadcount;
        int currentLoadPercent;

        // The designer part declares the page's controls.

//------------------------------------------------------------------------------

        internal ctlFeature_Programs()
        {
            // Any failure while styling is logged rather than thrown, so the control can still be
            // created with partial styling.
            try
            {
                this.DoubleBuffered = true;

                InitializeComponent();

                panelHeader.BackColor = ColorTable.ColorHeaderBackDefault;
                help.BackColor = this.panelHeader.BackColor;

                lblHeader.Font = FontTable.FontHeader;
                lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                this.lblHeader.Text = LanguageManager.GetString("heading.program.header");

                lblSubHeader.Font = FontTable.FontDefault;
                lblSubHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                this.lblSubHeader.Text = LanguageManager.GetString("heading.program.subheader");

                lblProgress.Font = FontTable.FontDefault;
                lblProgress.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                this.lblProgress.Text = LanguageManager.GetString("heading.loading.message");
                this.lblProgress.Visible = false;

                this.lblListHeaderName.Font = FontTable.FontListHeader;
                this.lblListHeaderName.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                this.lblListHeaderName.Text = LanguageManager.GetString("heading.program.name");

                this.lblListHeaderPublisher.Font = FontTable.FontListHeader;
                this.lblListHeaderPublisher.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                this.lblListHeaderPublisher.Text = LanguageManager.GetString("heading.program.publisher");

                this.lblListHeaderRisk.Font = FontTable.FontListHeader;
                this.lblListHeaderRisk.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                this.lblListHeaderRisk.Text = LanguageManager.GetString("heading.program.risk");

                this.panelListHeader.BackColor = ColorTable.ColorListGroupBackDefault;
                this.panelList.BackColor = ColorTable.ColorControlBorderDefault;

                this.listViewItems.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                // Column widths are fixed in pixels: 320 for name, 181 for publisher and 100 for
                // risk, 601 in total.
                this.listViewItems.Columns.Add(LanguageManager.GetString("heading.program.name"), 320);
                this.listViewItems.Columns.Add(LanguageManager.GetString("heading.program.publisher"), 181, System.Windows.Forms.HorizontalAlignment.Left);
                this.listViewItems.Columns.Add(LanguageManager.GetString("heading.program.risk"), 100, HorizontalAlignment.Left);
                this.listViewItems.FullRowSelect = true;
                // The selection and tooltip settings are applied inside a BeginUpdate/EndUpdate
                // pair, which suspends list view redrawing until EndUpdate.
                this.listViewItems.BeginUpdate();
                this.listViewItems.MultiSelect = false;
                this.listViewItems.ShowItemToolTips = true;
                this.listViewItems.EndUpdate();

                this.panelFooter.BackColor = System.Drawing.Color.Transparent;
                progressBar.BackColor = this.panelFooter.BackColor;

                this.cmdRemove.Font = FontTable.FontButton;
                this.cmdRemove.BringToFront();
                this.cmdRemove.Text = LanguageManager.GetString("heading.program.remove");
                this.cmdRemove.Visible = false;

                // Clicks on links in the details pane are routed to htmlDetails_LinkClicked.
                this.htmlDetails.LinkClicked += new EventHandler<HtmlLinkClickedEventArgs>(htmlDetails_LinkClicked);
                this.htmlDetails.AutoSize = false;
                this.htmlDetails.Text = "";

                this.menuItems.Font = FontTable.FontDefault;
                this.menuItems.BackColor = ColorTable.ColorFaceOnWhiteDefault;

                this.menuItemUninstall.Text = LanguageManager.GetString("menu.uninstall");
                this.menuItemUninstall.Font = FontTable.FontDefault;
                this.menuItemDetails.Text = LanguageManager.GetString("menu.details");
                this.menuItemDetails.Font = FontTable.FontDefault;
                this.menuItemViewLocation.Text = LanguageManager.GetString("menu.viewlocation");
                this.menuItemViewLocation.Font = FontTable.FontDefault;

                // The loading picture and label start visible and the list starts hidden, so the
                // user sees the loading state until the list content is filled.
                this.pictLoading.BackColor = System.Drawing.Color.Transparent;
                this.pictLoading.Visible = true;

                this.lblLoading.Font = FontTable.FontDefault;
                this.lblLoading.ForeColor = ColorTable.ColorAccentDefault;
                this.lblLoading.Text = LanguageManager.GetString("heading.loading.message");
                this.lblLoading.BackColor = System.Drawing.Color.Transparent;
                this.lblLoading.Visible = true;

                this.listViewItems.Visible = false;

                // The scroll bar is added to panelList before AttachTo binds it to the list view.
                this.ctlVScrollBar = new Reason.rsUICtls.BaseControls.VScrollBar();
                this.panelList.Controls.Add(this.ctlVScrollBar);
                this.ctlVScrollBar.AttachTo(this.listViewItems);
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "ctlFeature_Programs", "ctlFeature_Programs", "", ex);
            }
        }

        protected override void Dispose( bool disposing )
        {
            try
            {
                // Managed parts are released only when disposing is true; on a finalizer call only
                // the base class runs.
                if( disposing )
                {
                    // destroy is set first, before any resource is released.
                    destroy = true;
                    if( components != null )
                        components.Dispose();

                    if( toolTip != null )
                    {
                        Reason.rsUICtls.BaseControls.Panel.Common_DestroyControl(toolTip);
                        toolTip = null;
                    }

                    if (imageListIcons != null)
                    {
                        // The images in the list are disposed before the image list itself is
                        // destroyed and nulled.
                        Common_DisposeImages(imageListIcons.Images);
                        Reason.rsUICtls.BaseControls.Panel.Common_DestroyControl(imageListIcons);
                        imageListIcons = null;
                    }

                    if( ctlVScrollBar != null )
                    {
                        Reason.rsUICtls.BaseControls.Panel.Common_DestroyControl(ctlVScrollBar);
                        ctlVScrollBar = null;
                    }

                    if (menuItems != null)
                    {
                        Reason.rsUICtls.BaseControls.Panel.Common_DestroyControl(menuItems);
                        menuItems = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "ctlFeature_Programs", "Dispose", "", ex);
            }
            finally
            {
                // base.Dispose runs in finally so the base control is released even if a teardown
                // step throws and gets logged.
                base.Dispose( disposing );
            }
        }

        internal bool Loading { get { return loading; } }
        internal bool Uninstalling { get { return uninstalling; } }

        void this_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // While a load is flagged, a visibility change does not queue another one.
                if (Loading)
                    return;

                FeatureLoad();
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "ctlFeature_Programs", "this_VisibleChanged", "", ex);
            }
        }

        void FeatureLoad()
        {
            try
            {
                // LoadListContent runs on a thread pool thread with a null state object, so this
                // method returns before the list is filled.
                ThreadPool.QueueUserWorkItem(new WaitCallback(LoadListContent));
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "ctlFeature_Programs", "FeatureLoad", "", ex);
            }
            finally
            {
                // The finally block runs right after queuing, even if queuing throws, so loading
                // is false and didload true by the time this method returns, while LoadListContent
                // may still be running.
                loading = false;
                didload = true;
            }
        }
    }
}
