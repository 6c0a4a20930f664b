/*
 * Shows a four-tile browser picker above a checkable list of entries for the chosen browser, and
 * removes checked entries after the user confirms. The constructor styles every control, asks
 * WebBrowserUtils which browsers are installed, disables and greys out the tiles of the others,
 * and checks the default browser's tile. The Load event, or a click on an enabled tile, calls
 * LoadBrowserItems. That method resets the list and progress bar, then queues work on the thread
 * pool. The loading and removing flags make loads, tile switches and removals refuse to start
 * while either is set. Two helpers move progress and group-header updates onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUICtls;
using Reason.rsUICtls.BaseControls;
using Reason.rsUICtls.Utils.imageProcessUtils;
using Reason.rsUI.Managers;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Browsers : UserControl
    {
        #region private variables
        
        /// <summary>
        /// The whole body runs inside one try block, so an exception is logged and the control
        /// keeps whatever setup had finished before the failing step.
        /// </summary>
        public ctlFeature_Browsers()
        {
            try
            {
                // Double buffering reduces flicker when the list and tiles repaint during a load.
                this.DoubleBuffered = true;
                // This must run first, because every control styled below is created inside
                // InitializeComponent and is null until it runs.
                InitializeComponent();

                //Set the default colors                
                panelHeader.BackColor  = ColorTable.ColorHeaderBackDefault;
                // The help icon takes the header colour so it blends into the header strip.
                help.BackColor = panelHeader.BackColor;

                lblHeader.Font = FontTable.FontHeader;
                lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblHeader.Text = Reason.rsUI.Properties.Resources.resFeatrueBrowserHeader + " " + Reason.rsUI.Properties.Resources.resGenericController;

                lblSubHeader.Font = FontTable.FontDefault;
                lblSubHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblSubHeader.Text = Reason.rsUI.Properties.Resources.resFeatureBrowsersSubHeader;

                lblListHeaderDetails.Font = FontTable.FontListHeader;
                lblListHeaderDetails.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                // Left empty here; _setupBrowserType fills it with the selected browser's name at
                // the end of the constructor and on each tile click.
                lblListHeaderDetails.Text = "";

                lblListHeaderRisk.Font = FontTable.FontListHeader;
                lblListHeaderRisk.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblListHeaderRisk.Text = Reason.rsUI.Properties.Resources.resGenericRisk;

                panelListHeader.BackColor = ColorTable.ColorListGroupBackDefault;
                panelList.BackColor = ColorTable.ColorControlBorderDefault;

                listViewItems.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                // Two columns of 500 and 100 pixels; the designer hides the column headers, and
                // lblListHeaderDetails and lblListHeaderRisk act as the visible captions.
                listViewItems.Columns.Add(Reason.rsUI.Properties.Resources.resGenericExtensionName, 500);
                listViewItems.Columns.Add(Reason.rsUI.Properties.Resources.resFeatrueBrowserHeader, 100);
                // Wrapping the property changes in BeginUpdate and EndUpdate keeps the list from
                // redrawing between them.
                listViewItems.BeginUpdate();
                listViewItems.MultiSelect = false;
                listViewItems.FullRowSelect = true;
                listViewItems.EndUpdate();

                panelFooter.BackColor = ColorTable.ColorFooterBackDefault;
                progressBar.BackColor = panelFooter.BackColor;

                lblProgress.Font = FontTable.FontDefault;
                lblProgress.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblProgress.Text = Reason.rsUI.Properties.Resources.resMainLoadingCtrlTitleFeatureBrowsers;
                // Hidden until LoadBrowserItems shows it together with the progress bar.
                lblProgress.Visible = false;

                cmdRemove.Font = FontTable.FontButton;
                cmdRemove.BringToFront();
                // The button text is reused as the confirmation question in cmdRemove_Click.
                cmdRemove.Text = Reason.rsUI.Properties.Resources.resFeatrueBrowserRemoveAll + " " + Reason.rsUI.Properties.Resources.resGenericUnsafe;

                htmlDetails.AutoSize = false;
                // Stays empty until listViewItems_SelectedIndexChanged copies a selected entry's
                // tooltip text into it.
                htmlDetails.Text = "";

                menuItems.Font = FontTable.FontDefault;
                menuItems.BackColor = ColorTable.ColorFaceOnWhiteDefault;
                menutItemDetails.Text = Reason.rsUI.Properties.Resources.resMenuItemDetails;
                menutItemDetails.Font = FontTable.FontDefault;
                menutItemOpen.Text = Reason.rsUI.Properties.Resources.resMenuItemFolder;
                menutItemOpen.Font = FontTable.FontDefault;
                menuItemProperties.Text = Reason.rsUI.Properties.Resources.resMenuItemProperties;
                menuItemProperties.Font = FontTable.FontDefault;

                //Scroll Bar
                listViewItems.Scrollable = false;
                // The list's own scrolling is turned off and this scroll bar, linked through
                // AssociatedControl, is used instead; it is created outside the designer
                // container, so Dispose releases it explicitly.
                ctlVScrollBar = new rsUICtls.BaseControls.VScrollBar();

                panelList.Controls.Add(ctlVScrollBar);
                //Link

                ctlVScrollBar.AssociatedControl = listViewItems;

                //Get a list of the installed web browsers
                InstalledWebBrowsers = WebBrowserUtils.getInstalledWebBrowsers();
                // The default browser is taken as the initial selection without checking it
                // against InstalledWebBrowsers. So if the default is not in the installed list, its
                // selector is still checked by _setupBrowserType even though the block below
                // disables it.
                SelectedWebBrowser = WebBrowserUtils.getDefaultWebBrowser();

                // Every tile below copies this panel's colour, so the whole picker matches the
                // header.
                panelBrowserSelect.BackColor = panelHeader.BackColor;

                // Each tile gets a name, a normal image and a selected image; the selected image
                // is the one shown when _setupBrowserType checks that tile.
                browserSelectIE.BackColor = panelBrowserSelect.BackColor;
                browserSelectIE.Font = FontTable.FontDefault;
                browserSelectIE.BrowserName = Reason.rsUI.Properties.Resources.resProductGenericInternetExplorerName;
                browserSelectIE.Image = Reason.rsUICtls.Properties.Resources.browser_ie;
                browserSelectIE.ImageSelected = Reason.rsUICtls.Properties.Resources.browser_ie_selected;

                browserSelectChrome.BackColor = panelBrowserSelect.BackColor;
                browserSelectChrome.Font = FontTable.FontDefault;
                browserSelectChrome.BrowserName = Reason.rsUI.Properties.Resources.resProductGenericChromeName;
                browserSelectChrome.Image = Reason.rsUICtls.Properties.Resources.browser_chrome;
                browserSelectChrome.ImageSelected = Reason.rsUICtls.Properties.Resources.browser_chrome_selected;

                browserSelectFirefox.BackColor = panelBrowserSelect.BackColor;
                browserSelectFirefox.Font = FontTable.FontDefault;
                browserSelectFirefox.BrowserName = Reason.rsUI.Properties.Resources.resProductGenericFireFoxName;
                browserSelectFirefox.Image = Reason.rsUICtls.Properties.Resources.browser_firefox;
                browserSelectFirefox.ImageSelected = Reason.rsUICtls.Properties.Resources.browser_firefox_selected;

                browserSelectEdge.BackColor = panelBrowserSelect.BackColor;
                browserSelectEdge.Font = FontTable.FontDefault;
                browserSelectEdge.BrowserName = Reason.rsUI.Properties.Resources.resProductGenericEdgeName;
                browserSelectEdge.Image = Reason.rsUICtls.Properties.Resources.browser_edge;
                browserSelectEdge.ImageSelected = Reason.rsUICtls.Properties.Resources.browser_edge_selected;

                #region Browsers that are not installed

                // A browser missing from the installed list gets a disabled tile, and its image
                // becomes a grayscale copy at 0.36 opacity. new Bitmap copies the image before
                // processing, so the shared resource image is not altered. browserSelect_Click
                // also ignores disabled tiles.
                if (!InstalledWebBrowsers.Contains(WebBrowserUtils.WebBrowsers.InternetExplorer))
                {
                    browserSelectIE.Enabled = false;
                    browserSelectIE.Image = ImageProcessor.ChangeOpacity(ImageProcessor.ConvertToGrayScale(new System.Drawing.Bitmap(browserSelectIE.Image)), 0.36f);
                }

                if (!InstalledWebBrowsers.Contains(WebBrowserUtils.WebBrowsers.Chrome))
                {
                    browserSelectChrome.Enabled = false;
                    browserSelectChrome.Image = ImageProcessor.ChangeOpacity(ImageProcessor.ConvertToGrayScale(new System.Drawing.Bitmap(browserSelectChrome.Image)), 0.36f);
                }

                if (!InstalledWebBrowsers.Contains(WebBrowserUtils.WebBrowsers.FireFox))
                {
                    browserSelectFirefox.Enabled = false;
                    browserSelectFirefox.Image = ImageProcessor.ChangeOpacity(ImageProcessor.ConvertToGrayScale(new System.Drawing.Bitmap(browserSelectFirefox.Image)), 0.36f);
                }

                if (!InstalledWebBrowsers.Contains(WebBrowserUtils.WebBrowsers.Edge))
                {
                    browserSelectEdge.Enabled = false;
                    browserSelectEdge.Image = ImageProcessor.ChangeOpacity(ImageProcessor.ConvertToGrayScale(new System.Drawing.Bitmap(browserSelectEdge.Image)), 0.36f);
                }

                #endregion


                //Initialise the associated targets
                _setupBrowserType();

            }
            catch (Exception ex)
            {
                // Logged only; the control is not rethrown to the caller and may be left partly
                // styled.
                LogManager.logError("ctlFeature_Browsers", "ctlFeature_Browsers", "ERROR", "Exception", ex);
            }
        }

        /// <summary>
        /// On disposal, the designer container is released first, then the image list, tooltip and
        /// scroll bar; the image list and tooltip fields are set to null afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {


                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }

                    if (imageListIcons != null)
                    {
                        imageListIcons.Images.Clear();
                        imageListIcons.Dispose();
                        imageListIcons = null;
                    }

                    if (toolTip != null)
                    {
                        toolTip.Dispose();
                        toolTip = null;
                    }

                    if (ctlVScrollBar != null)
                    {
                        ctlVScrollBar.Dispose();
                        ctlVScrollBar = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("ctlFeature_Browsers", "Dispose", "ERROR", "Exception", ex);
            }
                finally
            {
                // In finally, so the base control is always disposed, even when an earlier step
                // throws.
                base.Dispose(disposing);
            }
        }
        
        /// <summary>
        /// Created with the control rather than inside the designer container, which is why Dispose
        /// releases it separately.
        /// </summary>
        private Reason.rsUICtls.BaseControls.ToolTip toolTip = new Reason.rsUICtls.BaseControls.ToolTip();
        
        private bool didload = false;
        /// <summary>
        /// Set when a load starts; while true, new loads, tile switches and removals return without
        /// doing anything.
        /// </summary>
        private bool loading;
        /// <summary>
        /// Set once the user confirms a removal; it blocks loads, tile switches and further
        /// removals in the same way as loading.
        /// </summary>
        private bool removing = false;
        /// <summary>
        /// -1 means no row is selected; otherwise it holds the first selected row's index.
        /// </summary>
        private int SelectedIndex = -1;
        /// <summary>
        /// Filled once in the constructor and used only there to decide which tiles to disable.
        /// </summary>
        private List<WebBrowserUtils.WebBrowsers> InstalledWebBrowsers = new List<WebBrowserUtils.WebBrowsers>();
        /// <summary>
        /// The browser whose entries are listed; _setupBrowserType reads it to choose the checked
        /// tile and the list caption.
        /// </summary>
        internal WebBrowserUtils.WebBrowsers SelectedWebBrowser;
        private Dictionary<string, List<ASEPObject>> ASEPPathObjetcs = new Dictionary<string, List<ASEPObject>>();
        rsUICtls.BaseControls.VScrollBar ctlVScrollBar;
        /// <summary>
        /// Names of the group headers already added in the current load; null until the first
        /// header, and reset by each LoadBrowserItems call.
        /// </summary>
        private List<string> groups;
        /// <summary>
        /// The highest progress value reported in the current load, from 0 to 100.
        /// </summary>
        private int currentLoadPercent;
        private bool inhibitAutoCheck;

        private System.ComponentModel.IContainer components;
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
        private Reason.rsUICtls.BaseControls.Panel panelDetails;
        private Reason.rsUICtls.HtmlRenderer.HtmlLabel htmlDetails;
        private Reason.rsUICtls.BaseControls.PictureBox pictDetails;
        private Reason.rsUICtls.BaseControls.ProgressBar progressBar;
        private Reason.rsUICtls.BaseControls.Panel panelHeader;
        private Reason.rsUICtls.CommonControls.Help help;
        private System.Windows.Forms.Label lblSubHeader;
        private System.Windows.Forms.Label lblHeader;
        private Reason.rsUICtls.CommonControls.BrowserSelect browserSelectIE;
        private Reason.rsUICtls.CommonControls.BrowserSelect browserSelectEdge;
        private Reason.rsUICtls.CommonControls.BrowserSelect browserSelectFirefox;
        private Reason.rsUICtls.CommonControls.BrowserSelect browserSelectChrome;
        private Reason.rsUICtls.BaseControls.Panel panelBrowserSelect;
        private Reason.rsUICtls.BaseControls.PictureBox pictureBox1;
        private Reason.rsUICtls.BaseControls.PictureBox loadingRemove;
        #endregion

        #region button (cmd) clicks

        /// <summary>
        /// Leaves this feature by switching the main window to the applications overview.
        /// </summary>
        private void CloseRequested(object sender, EventArgs e)
        {
            try
            {
                UIManager.showFeature(frmMain.Features.Applications_Overview, null);
            }
            catch (Exception ex)
            {
                LogManager.logError("ctlFeature_Browsers", "FormClosing", "ERROR", "Exception", ex);
            }
        }



        #endregion

        #region browser engine selection switches

        /// <summary>
        /// First clears all four tiles, then checks the tile that matches SelectedWebBrowser and
        /// puts that browser's name in the list caption. If no branch matches, every tile stays
        /// unchecked and the caption keeps its previous text.
        /// </summary>
        private void _setupBrowserType()
        {
            browserSelectIE.Checked = false;
            browserSelectChrome.Checked = false;
            browserSelectFirefox.Checked = false;
            browserSelectEdge.Checked = false;

            //Update Associated items
            if (SelectedWebBrowser == WebBrowserUtils.WebBrowsers.FireFox)
            {
                lblListHeaderDetails.Text = Reason.rsUI.Properties.Resources.resProductGenericFireFoxName;
                browserSelectFirefox.Checked = true;
            }
            else if(SelectedWebBrowser == WebBrowserUtils.WebBrowsers.Chrome)
            {
                lblListHeaderDetails.Text = Reason.rsUI.Properties.Resources.resProductGenericChromeName;
                browserSelectChrome.Checked = true;

            }
            else if (SelectedWebBrowser == WebBrowserUtils.WebBrowsers.Edge)
            {
                lblListHeaderDetails.Text = Reason.rsUI.Properties.Resources.resProductGenericEdgeName;
                browserSelectEdge.Checked = true;
            }
            else if (SelectedWebBrowser == WebBrowserUtils.WebBrowsers.InternetExplorer)
            {
                lblListHeaderDetails.Text = Reason.rsUI.Properties.Resources.resProductGenericInternetExplorerName;
                browserSelectIE.Checked = true;
            }

        }

        #endregion

        #region loading and removing

        /// <summary>Loads the selected browser's entries (ag.lm) on a worker thread, once at a time.</summary>
        internal void LoadBrowserItems()
        {
            // Returns at once while a load or removal is running, so only one worker touches the
            // list at a time.
            if (loading || removing) return;
            loading = true;
            // Clearing the group names lets the new load add its group headers again.
            groups = null;
            // Starting again from zero lets AqThao1lbf accept the new load's first progress value.
            currentLoadPercent = 0;
            listViewItems.Items.Clear();
            listViewItems.Scrollable = false;
            panelDetails.Visible = false;
            progressBar.Value = 0;
            progressBar.Visible = lblProgress.Visible = true;
            // Stays disabled while the list is loading, so a removal cannot start on a half-filled
            // list.
            cmdRemove.Enabled = false;
            // Gives the queued worker a reference to this control so it can report back to it.
            System.Threading.ThreadPool.QueueUserWorkItem(new ag { ll = this }.lm);
        }

        /// <summary>Raises the load's progress (it never goes back).</summary>
        private void AqThao1lbf(int percent)
        {
            // Progress only moves forward and is capped at 100. With 40 shown, a call with 30 is
            // ignored, 55 shows 55, and 120 shows 100. Calls after disposal are ignored.
            if (percent <= currentLoadPercent || IsDisposed) return;
            currentLoadPercent = Math.Min(100, percent);
            // BeginInvoke does not wait. The lambda reads the field when it runs on the UI thread,
            // so it can show a later value than the one set here.
            progressBar.BeginInvoke(new MethodInvoker(() => progressBar.Value = currentLoadPercent));
        }

        /// <summary>Adds a group's header row once, before the group's first entry.</summary>
        private void Qq2hOpWpBw(string group)
        {
            // groups is created on demand because LoadBrowserItems resets it to null.
            if (groups == null) groups = new List<string>();
            // A group that already has a header is skipped, so repeated calls for the same group
            // add only one header row.
            if (groups.Contains(group) || IsDisposed) return;
            groups.Add(group);
            // The string Tag marks this row as a header rather than a BrowserObject, so selecting
            // it shows no details and cmdRemove_Click never includes it.
            ListViewItem header = new ListViewItem(group) { Tag = "Command", Font = FontTable.FontListHeader };
            // Invoke blocks until the row has been added on the UI thread, so the header appears
            // before any row the caller adds afterwards.
            listViewItems.Invoke(new MethodInvoker(() => listViewItems.Items.Add(header)));
        }

        /// <summary>
        /// The first display of the control starts a load for the browser chosen in the
        /// constructor.
        /// </summary>
        private void ctlFeature_Browsers_Load(object sender, EventArgs e) => LoadBrowserItems();

        private void browserSelect_Click(object sender, EventArgs e)
        {
            // Clicks are ignored while work is running or when the tile is disabled because its
            // browser is not installed.
            if (loading || removing || !((Control)sender).Enabled) return;
            // The sender is mapped to a browser: Chrome, Firefox and Edge tiles match directly,
            // and any other sender falls through to Internet Explorer.
            SelectedWebBrowser = sender == browserSelectChrome ? WebBrowserUtils.WebBrowsers.Chrome : sender == browserSelectFirefox ? WebBrowserUtils.WebBrowsers.Firefox
                : sender == browserSelectEdge ? WebBrowserUtils.WebBrowsers.Edge : WebBrowserUtils.WebBrowsers.InternetExplorer;
            _setupBrowserType();
            // _setupBrowserType must run before the reload so the caption and checked tile already
            // show the new browser.
            LoadBrowserItems();
        }

        /// <summary>Shows the selected entry's details (the text the load built for it).</summary>
        private void listViewItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the first selected index is used; MultiSelect is off, so at most one row is
            // selected.
            SelectedIndex = listViewItems.SelectedIndices.Count > 0 ? listViewItems.SelectedIndices[0] : -1;
            ListViewItem item = SelectedIndex < 0 ? null : listViewItems.Items[SelectedIndex];
            // The details panel shows only for entry rows, whose Tag is a BrowserObject; group
            // headers and empty selections hide it.
            panelDetails.Visible = item != null && item.Tag is BrowserObject;
            // The entry's tooltip text is rendered as HTML in the details label.
            if (panelDetails.Visible) htmlDetails.Text = item.ToolTipText;
        }

        /// <summary>Removes the checked entries (ay.mn) on a worker thread, after the user agrees.</summary>
        private void cmdRemove_Click(object sender, EventArgs e)
        {
            // Only checked rows tagged with a BrowserObject are collected, so a checked group
            // header is never sent for removal.
            List<ListViewItem> items = listViewItems.CheckedItems.Cast<ListViewItem>().Where(i => i.Tag is BrowserObject).ToList();
            if (items.Count == 0 || removing || loading) return;
            // The prompt reads as the button text plus the count, for example "... (3)?", with the
            // browser name as title. No is the default button, and any answer other than Yes
            // cancels without changing state.
            if (Program.ofrmMain.ShowMessage(cmdRemove.Text + " (" + items.Count + ")?", lblListHeaderDetails.Text, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question, true) != DialogResult.Yes) return;
            removing = true;
            // The list is disabled so the checked set cannot change while the worker uses it. The
            // button is hidden, and loadingRemove is shown in its place.
            listViewItems.Enabled = cmdRemove.Visible = false;
            progressBar.Value = 0;
            progressBar.Visible = loadingRemove.Visible = true;
            // The worker receives this control and the rows collected above, not the live
            // CheckedItems collection.
            System.Threading.ThreadPool.QueueUserWorkItem(new ay { owner = this, ListViewItems = items }.mn);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Docked panels are laid out starting from the last control added. The header and footer
        /// take the outer top and bottom edges. The browser picker and list caption stack under the
        /// header, the details panel sits above the footer, and the list fills the rest. All four
        /// tiles share browserSelect_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelHeader = new Reason.rsUICtls.BaseControls.Panel();
            this.help = new Reason.rsUICtls.CommonControls.Help();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblSubHeader = new System.Windows.Forms.Label();
            this.panelBrowserSelect = new Reason.rsUICtls.BaseControls.Panel();
            this.browserSelectIE = new Reason.rsUICtls.CommonControls.BrowserSelect();
            this.browserSelectEdge = new Reason.rsUICtls.CommonControls.BrowserSelect();
            this.browserSelectFirefox = new Reason.rsUICtls.CommonControls.BrowserSelect();
            this.browserSelectChrome = new Reason.rsUICtls.CommonControls.BrowserSelect();
            this.panelListHeader = new Reason.rsUICtls.BaseControls.Panel();
            this.lblListHeaderDetails = new System.Windows.Forms.Label();
            this.lblListHeaderRisk = new System.Windows.Forms.Label();
            this.panelList = new Reason.rsUICtls.BaseControls.Panel();
            this.listViewItems = new Reason.rsUICtls.BaseControls.ListView();
            this.panelDetails = new Reason.rsUICtls.BaseControls.Panel();
            this.pictDetails = new Reason.rsUICtls.BaseControls.PictureBox();
            this.htmlDetails = new Reason.rsUICtls.HtmlRenderer.HtmlLabel();
            this.panelFooter = new Reason.rsUICtls.BaseControls.Panel();
            this.progressBar = new Reason.rsUICtls.BaseControls.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.loadingRemove = new Reason.rsUICtls.BaseControls.PictureBox();
            this.cmdRemove = new Reason.rsUICtls.BaseControls.Button();
            this.pictureBox1 = new Reason.rsUICtls.BaseControls.PictureBox();
            this.imageListView = new System.Windows.Forms.ImageList(this.components);
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.menuItems = new Reason.rsUICtls.BaseControls.ContextMenuStrip(this.components);
            this.menutItemDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.menutItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // panelHeader
            this.panelHeader.Controls.Add(this.help);
            this.panelHeader.Controls.Add(this.lblHeader);
            this.panelHeader.Controls.Add(this.lblSubHeader);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Size = new System.Drawing.Size(598, 64);
            this.help.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.help.Location = new System.Drawing.Point(566, 10);
            this.help.Size = new System.Drawing.Size(20, 20);
            this.lblHeader.AutoSize = true;
            this.lblHeader.Location = new System.Drawing.Point(12, 10);
            this.lblSubHeader.AutoSize = true;
            this.lblSubHeader.Location = new System.Drawing.Point(14, 38);
            // panelBrowserSelect: one tile per browser, clicked to load its entries
            this.panelBrowserSelect.Controls.AddRange(new System.Windows.Forms.Control[] { this.browserSelectIE, this.browserSelectEdge, this.browserSelectFirefox, this.browserSelectChrome });
            this.panelBrowserSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBrowserSelect.Size = new System.Drawing.Size(598, 84);
            this.browserSelectIE.Bounds = new System.Drawing.Rectangle(12, 4, 100, 76);
            this.browserSelectEdge.Bounds = new System.Drawing.Rectangle(118, 4, 100, 76);
            this.browserSelectFirefox.Bounds = new System.Drawing.Rectangle(224, 4, 100, 76);
            this.browserSelectChrome.Bounds = new System.Drawing.Rectangle(330, 4, 100, 76);
            this.browserSelectIE.Click += new System.EventHandler(this.browserSelect_Click);
            this.browserSelectEdge.Click += new System.EventHandler(this.browserSelect_Click);
            this.browserSelectFirefox.Click += new System.EventHandler(this.browserSelect_Click);
            this.browserSelectChrome.Click += new System.EventHandler(this.browserSelect_Click);
            // panelListHeader
            this.panelListHeader.Controls.Add(this.lblListHeaderDetails);
            this.panelListHeader.Controls.Add(this.lblListHeaderRisk);
            this.panelListHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelListHeader.Size = new System.Drawing.Size(598, 24);
            this.lblListHeaderDetails.AutoSize = this.lblListHeaderRisk.AutoSize = true;
            this.lblListHeaderDetails.Location = new System.Drawing.Point(8, 5);
            this.lblListHeaderRisk.Location = new System.Drawing.Point(508, 5);
            // panelList
            this.panelList.Controls.Add(this.listViewItems);
            this.panelList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelList.Padding = new System.Windows.Forms.Padding(1);
            this.listViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewItems.CheckBoxes = true;
            this.listViewItems.ColumnIndexCheckBox = 0;
            this.listViewItems.SmallImageList = this.imageListIcons;
            this.listViewItems.SelectedIndexChanged += new System.EventHandler(this.listViewItems_SelectedIndexChanged);
            // panelDetails: the selected entry's details
            this.panelDetails.Controls.Add(this.htmlDetails);
            this.panelDetails.Controls.Add(this.pictDetails);
            this.panelDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDetails.Size = new System.Drawing.Size(598, 90);
            this.panelDetails.Visible = false;
            this.pictDetails.Location = new System.Drawing.Point(12, 10);
            this.pictDetails.Size = new System.Drawing.Size(32, 32);
            this.htmlDetails.Location = new System.Drawing.Point(52, 6);
            this.htmlDetails.Size = new System.Drawing.Size(534, 80);
            this.htmlDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // panelFooter
            this.panelFooter.Controls.Add(this.progressBar);
            this.panelFooter.Controls.Add(this.lblProgress);
            this.panelFooter.Controls.Add(this.loadingRemove);
            this.panelFooter.Controls.Add(this.cmdRemove);
            this.panelFooter.Controls.Add(this.pictureBox1);
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Size = new System.Drawing.Size(598, 52);
            this.progressBar.Bounds = new System.Drawing.Rectangle(12, 30, 300, 8);
            this.progressBar.Visible = false;
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(12, 10);
            this.loadingRemove.Anchor = this.cmdRemove.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.loadingRemove.Bounds = new System.Drawing.Rectangle(560, 14, 24, 24);
            this.loadingRemove.Visible = false;
            this.cmdRemove.Bounds = new System.Drawing.Rectangle(406, 10, 180, 32);
            this.cmdRemove.Enabled = false;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            this.pictureBox1.Visible = false;
            this.imageListIcons.ColorDepth = this.imageListView.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            // menuItems
            this.menuItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menutItemDetails, this.menutItemOpen, this.toolStripMenuItem1, this.menuItemProperties });
            // ctlFeature_Browsers: Load starts the selected browser's load
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelList);
            this.Controls.Add(this.panelDetails);
            this.Controls.Add(this.panelListHeader);
            this.Controls.Add(this.panelBrowserSelect);
            this.Controls.Add(this.panelFooter);
            this.Controls.Add(this.panelHeader);
            this.Name = "ctlFeature_Browsers";
            this.Size = new System.Drawing.Size(598, 459);
            this.Load += new System.EventHandler(this.ctlFeature_Browsers_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
