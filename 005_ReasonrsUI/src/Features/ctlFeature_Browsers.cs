using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Interfaces;
using Reason.rsEngine.Utilities;
using Reason.rsUICtls;
using Reason.rsUICtls.BaseControls;
using Reason.rsUICtls.Utils.imageProcessUtils;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Browsers : UserControl
    {
        #region private variables
        
        public ctlFeature_Browsers()
        {
            // Any failure during setup is logged and swallowed, so the control can be constructed
            // only partly set up. For example, if the browser lookup throws, the selectors keep
            // their default state and _setupBrowserType never runs.
            try
            {
                // Double buffering is set before InitializeComponent so the child controls are
                // created with it already on.
                this.DoubleBuffered = true;
                InitializeComponent();

                //Set the default colors                
                panelHeader.BackColor  = ColorTable.ColorHeaderBackDefault;
                help.BackColor = panelHeader.BackColor;

                lblHeader.Font = FontTable.FontHeader;
                lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblHeader.Text = Reason.rsUI.Properties.Resources.resFeatrueBrowserHeader + " " + Reason.rsUI.Properties.Resources.resGenericController;

                lblSubHeader.Font = FontTable.FontDefault;
                lblSubHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblSubHeader.Text = Reason.rsUI.Properties.Resources.resFeatureBrowsersSubHeader;

                lblListHeaderDetails.Font = FontTable.FontListHeader;
                lblListHeaderDetails.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                // Starts empty; _setupBrowserType fills it with the selected browser's name.
                lblListHeaderDetails.Text = "";

                lblListHeaderRisk.Font = FontTable.FontListHeader;
                lblListHeaderRisk.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblListHeaderRisk.Text = Reason.rsUI.Properties.Resources.resGenericRisk;

                panelListHeader.BackColor = ColorTable.ColorListGroupBackDefault;
                panelList.BackColor = ColorTable.ColorControlBorderDefault;

                listViewItems.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                listViewItems.Columns.Add(Reason.rsUI.Properties.Resources.resGenericExtensionName, 500);
                listViewItems.Columns.Add(Reason.rsUI.Properties.Resources.resFeatrueBrowserHeader, 100);
                listViewItems.BeginUpdate();
                listViewItems.MultiSelect = false;
                listViewItems.FullRowSelect = true;
                listViewItems.EndUpdate();

                panelFooter.BackColor = ColorTable.ColorFooterBackDefault;
                progressBar.BackColor = panelFooter.BackColor;

                lblProgress.Font = FontTable.FontDefault;
                lblProgress.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblProgress.Text = Reason.rsUI.Properties.Resources.resMainLoadingCtrlTitleFeatureBrowsers;
                lblProgress.Visible = false;

                cmdRemove.Font = FontTable.FontButton;
                // BringToFront keeps the remove button above any sibling controls that overlap it
                // in the footer.
                cmdRemove.BringToFront();
                cmdRemove.Text = Reason.rsUI.Properties.Resources.resFeatrueBrowserRemoveAll + " " + Reason.rsUI.Properties.Resources.resGenericUnsafe;

                htmlDetails.AutoSize = false;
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
                ctlVScrollBar = new rsUICtls.BaseControls.VScrollBar();

                // The scroll bar is added to panelList's controls, so it sits inside the list
                // panel next to listViewItems.
                panelList.Controls.Add(ctlVScrollBar);
                //Link

                ctlVScrollBar.AssociatedControl = listViewItems;

                //Get a list of the installed web browsers
                WebBrowsers = WebBrowserUtils.getInstalledWebBrowsers();
                // The default browser is taken as the initial selection without checking it
                // against WebBrowsers. So if the default is not in the installed list, its
                // selector is still checked by _setupBrowserType even though the block below
                // disables it.
                SelectedWebBrowser = WebBrowserUtils.getDefaultWebBrowser();

                panelBrowserSelect.BackColor = panelHeader.BackColor;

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

                // Any browser missing from the installed list gets its selector disabled, and its
                // icon is redrawn grey at 36% opacity so it reads as unavailable while staying in
                // place. The four blocks below follow the same pattern and differ only in which
                // browser and selector they touch.
                if (!WebBrowsers.Contains(WebBrowserUtils.WebBrowsers.InternetExplorer))
                {
                    browserSelectIE.Enabled = false;
                    // The current image is copied into a new Bitmap before processing, and the
                    // result replaces browserSelectIE.Image. Only the unselected image is greyed
                    // here; ImageSelected keeps its full-colour version.
                    browserSelectIE.Image = ImageProcessor.ChangeOpacity(ImageProcessor.ConvertToGrayScale(new System.Drawing.Bitmap(browserSelectIE.Image)), 0.36f);
                }

                if (!WebBrowsers.Contains(WebBrowserUtils.WebBrowsers.Chrome))
                {
                    browserSelectChrome.Enabled = false;
                    browserSelectChrome.Image = ImageProcessor.ChangeOpacity(ImageProcessor.ConvertToGrayScale(new System.Drawing.Bitmap(browserSelectChrome.Image)), 0.36f);
                }

                if (!WebBrowsers.Contains(WebBrowserUtils.WebBrowsers.FireFox))
                {
                    browserSelectFirefox.Enabled = false;
                    browserSelectFirefox.Image = ImageProcessor.ChangeOpacity(ImageProcessor.ConvertToGrayScale(new System.Drawing.Bitmap(browserSelectFirefox.Image)), 0.36f);
                }

                if (!WebBrowsers.Contains(WebBrowserUtils.WebBrowsers.Edge))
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
                LogUtils.writeMessageEventCtrl("ERROR", "ctlFeature_Browsers", "ctlFeature_Browsers", "Exception", ex);
            }
        }

        /// <summary>
        /// Releases the designer components and the extra resources this control owns: the icon
        /// image list, the tooltip and the scroll bar. Each field is set to null after disposing so
        /// a second call skips it.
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
                        // The images are cleared before the list itself is disposed.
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
                LogUtils.writeMessageEventCtrl("ERROR", "ctlFeature_Browsers", "Dispose", "Exception", ex);
            }
                finally
            {
                base.Dispose(disposing);
            }
        }
        
        /// <summary>
        /// The tooltip is created when the field is initialised and released in Dispose.
        /// </summary>
        private Reason.rsUICtls.BaseControls.ToolTip toolTip = new Reason.rsUICtls.BaseControls.ToolTip();
        
        private bool didload = false;
        private bool loading;
        private bool removing = false;
        /// <summary>
        /// -1 means no row is selected.
        /// </summary>
        private int SelectedIndex = -1;
        private List<WebBrowserUtils.WebBrowsers> WebBrowsers = new List<WebBrowserUtils.WebBrowsers>();
        internal WebBrowserUtils.WebBrowsers SelectedWebBrowser;
        /// <summary>
        /// Groups ASEPObject entries under a string key.
        /// </summary>
        private Dictionary<string, List<ASEPObject>> ASEPPathObjetcs = new Dictionary<string, List<ASEPObject>>();
        rsUICtls.BaseControls.VScrollBar ctlVScrollBar;
        private List<string> groups;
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
        /// A close request closes the feature. Any exception is logged under the "FormClosing"
        /// label rather than being passed back to the caller.
        /// </summary>
        private void CloseRequested(object sender, EventArgs e)
        {
            try
            {
                CloseFeature();
            }
            catch (Exception ex)
            {
                LogUtils.writeMessageEventCtrl("ERROR", "ctlFeature_Browsers", "FormClosing", "Exception", ex);
            }
        }



        #endregion

        #region browser engine selection switches

        /// <summary>
        /// Clears all four selectors, then checks only the one matching SelectedWebBrowser, so at
        /// most one is ever checked. It also sets the details column header to that browser's name.
        /// If SelectedWebBrowser matches none of the four branches, every selector stays unchecked
        /// and the header text is left unchanged.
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

    }
}
