/*
 * Shows one scanned network host as a 68-pixel row in a list. The constructor styles the labels.
 * If the host is already loaded, it then calls loadHostData, which fills the labels, icon, risk
 * link and tooltip from the NetworkHost and its exclusion state. The Paint handler draws the frame
 * and risk colours from the same host's Loaded and Risk values, plus the Selected flag that mouse
 * enter and leave set. Clicks, the risk link and the Details item open ShowHostDetails, while the
 * menu and excluded link call ExcludeDevice or RestoreDevice. Throughout, Risk Unknown is treated
 * as the mark of an excluded host.
 */
using Reason.rsEngine;
using Reason.rsUI.Managers;
using Reason.rsUI.Properties;
using Reason.rsUICtls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Reason.rsUI.Network
{
    /// <summary>
    /// Row control bound to a single NetworkHost. Every handler reads oNetworkHost, so that object
    /// is the state shared between display, painting and the exclusion actions.
    /// </summary>
    internal class ctlNetworkHost : UserControl
    {
        #region Variables

        /// <summary>
        /// Row height in pixels. The constructor sets it to 68, which matches the designer Size
        /// height, and applies it to Height.
        /// </summary>
        private int BaseHeight;
        /// <summary>
        /// One tooltip per row, reused for the row, the risk link and the excluded link. It is
        /// disposed and nulled in Dispose.
        /// </summary>
        private Reason.rsUICtls.BaseControls.ToolTip toolTip = new Reason.rsUICtls.BaseControls.ToolTip();
        /// <summary>
        /// Hover flag that Paint reads to choose the background. OnMouseEnter sets it and
        /// OnMouseLeave clears it.
        /// </summary>
        internal bool Selected;

        private System.ComponentModel.IContainer components;
        private Reason.rsUICtls.BaseControls.PictureBox pictHost;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.Label lblManufacturer;
        private System.Windows.Forms.Label lblModel;
        private Reason.rsUICtls.BaseControls.LinkLabel lnkRisk;
        private Reason.rsUICtls.BaseControls.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem menuItemExclude;
        private Reason.rsUICtls.BaseControls.LinkLabel lnkExcluded;
        private System.Windows.Forms.ToolStripMenuItem menuItemDetails;
        private System.Windows.Forms.ToolStripSeparator menuItemExcludeSep;
        private System.Windows.Forms.ToolStripMenuItem menuItemRemoveExclude;

        #endregion

        #region Properties

        /// <summary>
        /// The constructor, ShowHostDetails and the right-click path check this for null.
        /// loadHostData, Paint and the menu and exclusion handlers expect it to be set.
        /// </summary>
        internal NetworkHost oNetworkHost = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the designer layout, then restyles each child and sets placeholder text. Real
        /// host data is filled in only when host.Loaded is already true here. Otherwise the row
        /// keeps the loading image and placeholder tooltip until something calls loadHostData.
        /// </summary>
        public ctlNetworkHost(NetworkHost host, int height)
        {
            // Constructor
            try
            {
                // Define internal values
                this.BaseHeight = 68;

                // Define values
                oNetworkHost = host;

                // Initialize the component
                InitializeComponent();

                // Format the control
                base.BackColor = System.Drawing.Color.White;

                // The styling below must come after InitializeComponent, because that call creates
                // these controls.
                lblName.Font = Reason.rsUI.Managers.ResourceManager.Font_Default;
                lblName.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblName.Text = Resources.ResourceManager.GetString("lblNetworkHostNameLoading");

                lblIPAddress.Font = Reason.rsUI.Managers.ResourceManager.Font_Default_Minus1;
                lblIPAddress.ForeColor = ColorTable.ColorFaceOnWhiteMedium;
                // A null host gives an empty IP line. Otherwise the IP address is shown even while
                // loading, ahead of the other host fields.
                lblIPAddress.Text = oNetworkHost != null ? Resources.ResourceManager.GetString("hIPAddress") + oNetworkHost.IPAddress.ToString() : "";

                lblManufacturer.Font = Reason.rsUI.Managers.ResourceManager.Font_Default;
                lblManufacturer.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblManufacturer.Text = "";

                lblModel.Font = Reason.rsUI.Managers.ResourceManager.Font_Default_Minus1;
                lblModel.ForeColor = ColorTable.ColorFaceOnWhiteMedium;
                lblModel.Text = "";

                lnkRisk.Font = Reason.rsUI.Managers.ResourceManager.Font_Default;
                lnkRisk.ForeColor = ColorTable.ColorFaceOnWhiteMedium;
                lnkRisk.Text = "";

                contextMenu.Font = Reason.rsUI.Managers.ResourceManager.Font_Default_Minus1;
                contextMenu.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                menuItemDetails.Text = LanguageManager.TranslateString("ctlNetworkHost", "");
                menuItemExclude.Text = LanguageManager.TranslateString("ctlNetworkHost", "");

                // Show the placeholder image while the host is loading
                if (oNetworkHost != null && !oNetworkHost.Loaded)
                {
                    // Only a non-null, unloaded host gets the loading image. A null host leaves
                    // pictHost without an image.
                    pictHost.Image = Resources.loading;
                }

                // Set the control height
                this.Height = this.BaseHeight;

                // Check if a host is assigned and loaded
                if (oNetworkHost != null && oNetworkHost.Loaded)
                {
                    // Load Host Data
                    loadHostData();
                }
                else
                {
                    // Placeholder tooltip for the whole row. loadHostData later replaces it with
                    // the host summary.
                    toolTip.SetToolTip(this, LanguageManager.TranslateString("ctlNetworkHost", ""));
                }
            }
            catch (Exception w)
            {
                // Errors are logged and swallowed, so a failed construction can leave the row
                // partly styled.
                Reason.rsEngine.LogManager.logError("rsUI", "ctlNetworkHost", "ctlNetworkHost", "116", w);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Releases the designer container and the per-row tooltip only when disposing is true.
        /// base.Dispose runs in finally, so the base control is torn down even if either of those
        /// calls throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Clean up
            try
            {
                // Dispose managed elements
                if (disposing)
                {
                    if (components != null)
                    {
                        // Dispose of any components
                        components.Dispose();
                    }

                    if (toolTip != null)
                    {
                        // Dispose of the tool tip object
                        toolTip.Dispose();
                        // Nulled so that a second Dispose call skips the tooltip.
                        toolTip = null;
                    }
                }
            }
            catch (Exception e)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ctlNetworkHost", "Dispose", "116", e);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Refreshes every visible part of the row from oNetworkHost. It is called from the
        /// constructor, after the details dialog reports a change, and after excluding. It needs a
        /// non-null host, and errors are logged without rethrowing.
        /// </summary>
        internal void loadHostData()
        {
            // Update the control based on returned host data
            try
            {
                // Mark excluded hosts
                if (oNetworkHost.Risk != ScanObject.Risks.Unknown)
                {
                    // A host with a known risk is looked up in Exclusions by its MAC address,
                    // under the DNSName object type. If it is excluded, it is downgraded to
                    // Unknown, and the rest of this method then shows it as excluded. Hosts
                    // already at Unknown skip the lookup.
                    if (Exclusions.isExcluded(new Exclusions.Exclusion(Reason.rsEngine.ScanManager.ScanDetectionObject.ObjectTypes.DNSName, oNetworkHost.MACAddress)))
                    {
                        // This writes to the shared NetworkHost object, so Paint and the context
                        // menu also see the downgraded risk.
                        oNetworkHost.Risk = ScanObject.Risks.Unknown;
                    }
                }

                // Populate host information
                lblName.Text = oNetworkHost.DisplayName;
                lblIPAddress.Text = Resources.ResourceManager.GetString("hIPAddress") + oNetworkHost.IPAddress.ToString() + (oNetworkHost.PublicIPAddress.Length > 0 ? ", " + Resources.ResourceManager.GetString("hIPAddress_Public") + oNetworkHost.PublicIPAddress : "");

                // Check port count
                if (oNetworkHost.Ports != null && oNetworkHost.Ports.Count > 0)
                {
                    // Exactly one port appends the singular resource text, and two or more append
                    // the plural text. Null or empty Ports append nothing.
                    if (oNetworkHost.Ports.Count == 1)
                    {
                        lblIPAddress.Text = lblIPAddress.Text + Resources.ResourceManager.GetString("ctlNetworkHost_lblIPAddress_Port01");
                    }
                    else
                    {
                        lblIPAddress.Text = lblIPAddress.Text + Resources.ResourceManager.GetString("ctlNetworkHost_lblIPAddress_Ports");
                    }
                }

                lblManufacturer.Text = oNetworkHost.DisplayManufacturer;

                // Device type
                lblModel.Text = oNetworkHost.DisplayModel;

                // The local machine's icon takes precedence over whatever HostType says.
                if (oNetworkHost.IsLocalHost)
                {
                    // This computer
                    pictHost.Image = Resources.localhost;
                }
                else
                {
                    // Some types share an icon: ComputerMac, ComputerWindows and Computer all use
                    // PC, and Tablet and Mobile both use mobile. Any HostTypes value not listed
                    // here clears the image.
                    switch (oNetworkHost.HostType)
                    {
                        case NetworkHost.HostTypes.Router:
                            // Router model
                            pictHost.Image = Resources.router;
                            break;
                        case NetworkHost.HostTypes.TV:
                            // TV
                            pictHost.Image = Resources.tv;
                            break;
                        case NetworkHost.HostTypes.XBox:
                            // XBox
                            pictHost.Image = Resources.xbox;
                            break;
                        case NetworkHost.HostTypes.GameConsole:
                            // Gaming console
                            pictHost.Image = Resources.gaming_console;
                            break;
                        case NetworkHost.HostTypes.SmartHome:
                            // Smart home
                            pictHost.Image = Resources.smart_home;
                            break;
                        case NetworkHost.HostTypes.ComputerMac:
                            // Mac computer
                            pictHost.Image = Resources.PC;
                            break;
                        case NetworkHost.HostTypes.ComputerWindows:
                            // Windows computer
                            pictHost.Image = Resources.PC;
                            break;
                        case NetworkHost.HostTypes.Desktop:
                            // Desktop PC
                            pictHost.Image = Resources.desktop;
                            break;
                        case NetworkHost.HostTypes.Laptop:
                            // Laptop PC
                            pictHost.Image = Resources.laptop;
                            break;
                        case NetworkHost.HostTypes.Tablet:
                            // Tablet PC
                            pictHost.Image = Resources.mobile;
                            break;
                        case NetworkHost.HostTypes.Mobile:
                            // Mobile device
                            pictHost.Image = Resources.mobile;
                            break;
                        case NetworkHost.HostTypes.Computer:
                            // Computer
                            pictHost.Image = Resources.PC;
                            break;
                        case NetworkHost.HostTypes.Amazon:
                            // Amazon device
                            pictHost.Image = Resources.cloudServices;
                            break;
                        case NetworkHost.HostTypes.NetworkDrive:
                            // NAS device
                            pictHost.Image = Resources.nas_drive;
                            break;
                        case NetworkHost.HostTypes.Printer:
                            // Printer
                            pictHost.Image = Resources.printer;
                            break;
                        case NetworkHost.HostTypes.Music:
                            // Speakers
                            pictHost.Image = Resources.speaker;
                            break;
                        case NetworkHost.HostTypes.Unknown:
                            // Unknown device
                            pictHost.Image = Resources.globe;
                            break;
                        default:
                            pictHost.Image = null;
                            break;
                    }
                }

                // Hidden first, so a host that is no longer Unknown loses the excluded link when
                // refreshed. Only the Unknown branch below shows it again.
                this.lnkExcluded.Visible = false;

                // Safe and Unknown share the good label and colour. Unknown additionally gets the
                // excluded link.
                if (oNetworkHost.Risk == ScanObject.Risks.Safe || oNetworkHost.Risk == ScanObject.Risks.Unknown)
                {
                    this.lnkRisk.Text = LanguageManager.TranslateString("ctlNetworkHost", "ctlNetworkHost_Risk_Good");
                    this.lnkRisk.ForeColor = ColorTable.ColorGood;
                    this.lnkRisk.LinkColor = ColorTable.ColorGood;
                    this.lnkRisk.ActiveLinkColor = ColorTable.ColorGood;

                    // Both links move up 8 pixels so the risk text and the excluded link stack
                    // inside the row. The shift is applied to their current Top values, not to
                    // fixed positions; the designer places lnkExcluded at y 40.
                    if (oNetworkHost.Risk == ScanObject.Risks.Unknown)
                    {
                        // Excluded host
                        this.lnkRisk.Top = this.lnkRisk.Top - 8;
                        this.lnkExcluded.Top = this.lnkExcluded.Top - 8;

                        this.lnkExcluded.Font = Reason.rsUI.Managers.ResourceManager.Font_Default;
                        this.lnkExcluded.Text = LanguageManager.TranslateString("ctlNetworkHost", "ctlNetworkHost_Excluded");
                        this.lnkExcluded.ForeColor = ColorTable.ColorFaceOnWhiteLight;
                        this.lnkExcluded.LinkColor = ColorTable.ColorFaceOnWhiteLight;
                        this.lnkExcluded.ActiveLinkColor = ColorTable.ColorFaceOnWhiteLight;
                        this.lnkExcluded.Visible = true;
                        // The excluded link's tooltip carries the restore hint, since clicking
                        // this link runs RestoreDevice.
                        toolTip.SetToolTip(this.lnkExcluded, LanguageManager.TranslateString("ctlNetworkHost", "RestoreHostTip"));
                    }
                }
                else
                {
                    this.lnkRisk.Text = LanguageManager.TranslateString("ctlNetworkHost", "ctlNetworkHost_Risk_Bad");
                    // High uses the risk colour. Any other level that is neither Safe nor Unknown,
                    // such as a medium risk, uses the medium colour.
                    this.lnkRisk.ForeColor = oNetworkHost.Risk == ScanObject.Risks.High ? ColorTable.ColorRisk : ColorTable.ColorMedium;
                    this.lnkRisk.LinkColor = oNetworkHost.Risk == ScanObject.Risks.High ? ColorTable.ColorRisk : ColorTable.ColorMedium;
                    this.lnkRisk.ActiveLinkColor = oNetworkHost.Risk == ScanObject.Risks.High ? ColorTable.ColorRisk : ColorTable.ColorMedium;
                    // At-risk rows put the trust hint on the risk link instead of the excluded
                    // link.
                    toolTip.SetToolTip(this.lnkRisk, LanguageManager.TranslateString("ctlNetworkHost", "TrustHostTip"));
                }

                // Build the host tool tip
                string sToolTip = "";

                // The name part is added only when DisplayName is non-empty. Each part begins with
                // ColorTable.HTMLFaceOnWhiteLight.
                if (oNetworkHost.DisplayName.Length > 0)
                {
                    sToolTip = sToolTip + ColorTable.HTMLFaceOnWhiteLight + LanguageManager.TranslateString("", "") + oNetworkHost.DisplayName;
                }

                // The manufacturer part is gated only on DisplayManufacturer, and DisplayModel is
                // appended straight after it.
                if (oNetworkHost.DisplayManufacturer.Length > 0)
                {
                    sToolTip = sToolTip + ColorTable.HTMLFaceOnWhiteLight + LanguageManager.TranslateString("", "") + oNetworkHost.DisplayManufacturer + oNetworkHost.DisplayModel;
                }

                // The IP part uses the same DisplayName check as the name part, so a host without
                // a display name gets no IP line in its tooltip.
                if (oNetworkHost.DisplayName.Length > 0)
                {
                    sToolTip = sToolTip + ColorTable.HTMLFaceOnWhiteLight + LanguageManager.TranslateString("", "") + oNetworkHost.IPAddress.ToString();
                }

                // Uses >= on the Risks enum, so the extra part is added for High and for any level
                // declared after it.
                sToolTip = sToolTip + LanguageManager.TranslateString("", "") + (oNetworkHost.Risk >= ScanObject.Risks.High ? LanguageManager.TranslateString("", "") : "");

                // Replaces the placeholder tooltip that the constructor set on the row.
                toolTip.SetToolTip(this, sToolTip);

                // Repaint so Paint redraws the frame and strip colours for the new risk.
                this.Invalidate();
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ctlNetworkHost", "ctlNetworkHost", "116", ex);
            }
        }

        /// <summary>
        /// For the default 603x68 size, the frame runs from (30,5) and is 553 wide by 58 high,
        /// since Width minus 50 is 553 and Height minus 10 is 58. Unloaded hosts get only the
        /// border. Any exception during painting is swallowed without logging.
        /// </summary>
        private void ctlNetworkHost_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Paint the item frame
                Rectangle editDimensions = new Rectangle(30, 5, this.Width - 50, this.Height - 10);

                if (this.oNetworkHost.Loaded)
                {
                    // Host is loaded
                    if (this.oNetworkHost.Risk == ScanObject.Risks.Safe || this.oNetworkHost.Risk == ScanObject.Risks.Unknown)
                    {
                        // Safe and Unknown rows fill their background only while hovered. They
                        // always draw a 5-pixel strip in the good colour along the frame's left
                        // edge.
                        if (this.Selected == true)
                        {
                            // Paint the selected background
                            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(ColorTable.ColorListSelectionDefault))
                            {
                                e.Graphics.FillRectangle(brush, editDimensions);
                            }
                        }

                        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(ColorTable.ColorGood))
                        {
                            e.Graphics.FillRectangle(brush, new Rectangle(30, 5, 5, this.Height - 10));
                        }
                    }
                    else
                    {
                        // At-risk rows always get a tinted background, with a stronger tint while
                        // hovered. High picks the risk palette, and every other level picks the
                        // medium palette.
                        if (this.Selected == true)
                        {
                            // Paint the selected background
                            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.oNetworkHost.Risk == ScanObject.Risks.High ? ColorTable.ColorRiskLight : ColorTable.ColorMediumLight))
                            {
                                e.Graphics.FillRectangle(brush, editDimensions);
                            }
                        }
                        else
                        {
                            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.oNetworkHost.Risk == ScanObject.Risks.High ? ColorTable.ColorRiskLightLight : ColorTable.ColorMediumLightLight))
                            {
                                e.Graphics.FillRectangle(brush, editDimensions);
                            }
                        }

                        // The alert image is 58x58 and sits 5 pixels inside the frame's left edge.
                        // 58 equals the frame height at the default 68-pixel row height.
                        e.Graphics.DrawImage(this.oNetworkHost.Risk == ScanObject.Risks.High ? Resources.SecurityAlert1 : Resources.SecurityAlert2, new Rectangle(editDimensions.X + 5, editDimensions.Y, 58, 58));

                        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.oNetworkHost.Risk == ScanObject.Risks.High ? ColorTable.ColorRisk : ColorTable.ColorMedium))
                        {
                            e.Graphics.FillRectangle(brush, new Rectangle(30, 5, 5, this.Height - 10));
                        }
                    }
                }

                // Drawn last so the 1-pixel border sits over the fills, for loaded and unloaded
                // hosts alike.
                using (System.Drawing.Pen pen = new System.Drawing.Pen(ColorTable.ColorListBorder, 1))
                {
                    e.Graphics.DrawRectangle(pen, editDimensions);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// InitializeComponent wires this to the row itself and to every label and the picture, so
        /// a click anywhere on the row behaves the same. A left click opens the details. A right
        /// click opens the menu, but only for a non-null, loaded host.
        /// </summary>
        private void ctlNetworkHost_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.ShowHostDetails();
                }
                else if (e.Button == MouseButtons.Right)
                {
                    if (this.oNetworkHost != null)
                    {
                        if (this.oNetworkHost.Loaded)
                        {
                            // Converts the screen cursor to this control's coordinates, as
                            // Show(this, point) expects. The menu then opens 5 pixels right of the
                            // cursor and 15 pixels below it.
                            System.Drawing.Point menuLocation = this.PointToClient(Cursor.Position);
                            menuLocation.X = menuLocation.X + 5;
                            menuLocation.Y = menuLocation.Y + 15;
                            this.contextMenu.Show(this, menuLocation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ctlNetworkHost", "ctlNetworkHost_MouseClick", "116", ex);
            }
        }

        /// <summary>
        /// Shared target of a left click, the risk link and the Details menu item. It does nothing
        /// for a null or unloaded host. It hands the current icon to the details form.
        /// </summary>
        private void ShowHostDetails()
        {
            try
            {
                // No host selected
                if (this.oNetworkHost == null) { return; }

                // No host details
                if (this.oNetworkHost.Loaded == false) { return; }

                // Open the dialog
                using (frmNetworkHost hostForm = new frmNetworkHost(this.oNetworkHost, (System.Drawing.Image)this.pictHost.Image))
                {
                    // HostChanged is read after ShowDialog returns and before the using block
                    // disposes the form. The row is reloaded only on a change, but it is repainted
                    // either way.
                    Program.ShowDialog(hostForm, this.ParentForm, false, true, true);

                    if (hostForm.HostChanged())
                    {
                        loadHostData();
                    }
                }

                this.Invalidate();
            }
            catch (Exception e)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ctlNetworkHost", "ctlNetworkHost_Click", "116", e);
            }
        }

        private void menuItemDetails_Click(object sender, EventArgs e)
        {
            try
            {
                this.ShowHostDetails();
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ctlNetworkHost", "menuItemDetails_Click", "116", ex);
            }
        }

        /// <summary>
        /// The risk link opens the same details dialog as a left click on the row.
        /// </summary>
        private void lnkRisk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.ShowHostDetails();
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ctlNetworkHost", "lblName_Click", "116", ex);
            }
        }

        /// <summary>
        /// Marks the row hovered and repaints. base.OnMouseEnter sits outside the try, so the
        /// MouseEnter event is raised even if this fails.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            try
            {
                this.Selected = true;
                this.Invalidate();
            }
            catch { }
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// Moving the cursor onto a child label or the picture raises MouseLeave on the row. The
        /// hover state is kept while the cursor is over a child, and cleared only when it is over
        /// none.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            try
            {
                if (this.GetChildAtPoint(this.PointToClient(Control.MousePosition)) == null)
                {
                    this.Selected = false;
                    this.Invalidate();
                }
            }
            catch { }
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Wired to Opening, so item visibility is set before the menu appears. High, for example,
        /// shows Details, the separator and Exclude. Unknown shows Details and the remove-exclusion
        /// item. Safe shows only Details.
        /// </summary>
        private void contextMenu_Opened(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                this.menuItemRemoveExclude.Visible = false;

                if (this.oNetworkHost.Risk == ScanObject.Risks.Safe || this.oNetworkHost.Risk == ScanObject.Risks.Unknown)
                {
                    this.menuItemExclude.Visible = false;
                    this.menuItemExcludeSep.Visible = false;
                }
                else
                {
                    this.menuItemExclude.Visible = true;
                    this.menuItemExcludeSep.Visible = true;
                }

                if (this.oNetworkHost.Risk == ScanObject.Risks.Unknown)
                {
                    this.menuItemRemoveExclude.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ctlNetworkHost", "contextMenu_Opened", "116", ex);
            }
        }

        /// <summary>
        /// Safe hosts return without a prompt. Unknown is not checked here, but contextMenu_Opened
        /// hides this item for it.
        /// </summary>
        private void menuItemExclude_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.oNetworkHost.Risk == ScanObject.Risks.Safe)
                {
                    return;
                }

                this.ExcludeDevice();
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ctlNetworkHost", "menuItemExclude_Click", "116", ex);
            }
        }

        /// <summary>
        /// Asks for confirmation with No as the default button, after %device% in the message is
        /// replaced by the display name. On Yes, it adds a DNSName-type exclusion keyed by the MAC
        /// address, then refreshes the row and shows a note.
        /// </summary>
        private void ExcludeDevice()
        {
            try
            {
                if (frmMessageBox.showMessage(this.ParentForm, LanguageManager.TranslateString("ctlNetworkHost", "ctlNetworkHost_ExcludeDevice_Message").Replace("%device%", this.oNetworkHost.DisplayName), LanguageManager.TranslateString("ctlNetworkHost", "ctlNetworkHost_ExcludeDevice_Title"), MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question, false) == DialogResult.Yes)
                {
                    Exclusions.addExclusion(new Exclusions.Exclusion(Reason.rsEngine.ScanManager.ScanDetectionObject.ObjectTypes.DNSName, this.oNetworkHost.MACAddress));

                    // Risk is set before loadHostData, so the refresh takes the Unknown branch and
                    // shows the excluded link.
                    this.oNetworkHost.Risk = ScanObject.Risks.Unknown;
                    this.loadHostData();
                    this.Invalidate();

                    BaseControls.frmBase.Note(LanguageManager.TranslateString("ctlNetworkHost", "ctlNetworkHost_ExcludeDevice_OK"), 3000);
                }
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ctlNetworkHost", "menuItemExclude_Click", "116", ex);
            }
        }

        /// <summary>
        /// Clicking the excluded link runs the same restore flow as the remove-exclusion menu item.
        /// </summary>
        private void lnkExcluded_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.RestoreDevice();
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ctlNetworkHost", "lnkExcluded_LinkClicked", "116", ex);
            }
        }

        /// <summary>
        /// Same confirmation pattern as ExcludeDevice, but it removes the MAC exclusion. On Yes,
        /// only the exclusion list and the link visibility change here. Risk keeps its current
        /// value, so Paint and the context menu keep using that value until the host data is
        /// reloaded.
        /// </summary>
        private void RestoreDevice()
        {
            try
            {
                if (frmMessageBox.showMessage(this.ParentForm, LanguageManager.TranslateString("ctlNetworkHost", "ctlNetworkHost_RestoreDevice_Message").Replace("%device%", this.oNetworkHost.DisplayName), LanguageManager.TranslateString("ctlNetworkHost", "ctlNetworkHost_RestoreDevice_Title"), MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question, false) == DialogResult.Yes)
                {
                    Exclusions.removeExclusion(new Exclusions.Exclusion(Reason.rsEngine.ScanManager.ScanDetectionObject.ObjectTypes.DNSName, this.oNetworkHost.MACAddress));
                    this.lnkExcluded.Visible = false;

                    this.Invalidate();

                    BaseControls.frmBase.Note(LanguageManager.TranslateString("ctlNetworkHost", "ctlNetworkHost_RestoreDevice_OK"), 3000);
                }
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ctlNetworkHost", "lnkExcluded_LinkClicked", "116", ex);
            }
        }

        /// <summary>
        /// This is the handler InitializeComponent attaches to the Details menu item.
        /// </summary>
        private void menuItemDetails_Click_1(object sender, EventArgs e)
        {
            try
            {
                this.ShowHostDetails();
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ctlNetworkHost", "menuItemExclude_Click", "116", ex);
            }
        }

        /// <summary>
        /// The remove-exclusion menu item runs the same restore flow as the excluded link.
        /// </summary>
        private void menuItemRemoveExclude_Click(object sender, EventArgs e)
        {
            try
            {
                this.RestoreDevice();
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ctlNetworkHost", "menuItemRemoveExclude_Click", "116", ex);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Lays out a 603x68 row. Name and IP sit at x 94, while manufacturer and model are
        /// right-aligned and anchored to the right, like both links. lnkExcluded starts hidden.
        /// contextMenu is not attached as the row's ContextMenuStrip, so ctlNetworkHost_MouseClick
        /// shows it itself, and its Opening event runs contextMenu_Opened.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictHost = new Reason.rsUICtls.BaseControls.PictureBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.lblManufacturer = new System.Windows.Forms.Label();
            this.lblModel = new System.Windows.Forms.Label();
            this.lnkRisk = new Reason.rsUICtls.BaseControls.LinkLabel();
            this.contextMenu = new Reason.rsUICtls.BaseControls.ContextMenuStrip(this.components);
            this.menuItemDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemExcludeSep = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemExclude = new System.Windows.Forms.ToolStripMenuItem();
            this.lnkExcluded = new Reason.rsUICtls.BaseControls.LinkLabel();
            this.menuItemRemoveExclude = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pictHost)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictHost
            // 
            this.pictHost.BackColor = System.Drawing.Color.Transparent;
            this.pictHost.Location = new System.Drawing.Point(50, 19);
            this.pictHost.Name = "pictHost";
            this.pictHost.Size = new System.Drawing.Size(34, 34);
            this.pictHost.TabIndex = 2;
            this.pictHost.TabStop = false;
            this.pictHost.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ctlNetworkHost_MouseClick);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Location = new System.Drawing.Point(94, 18);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 3;
            this.lblName.TabStop = true;
            this.lblName.Text = "";
            this.lblName.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ctlNetworkHost_MouseClick);
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblIPAddress.Location = new System.Drawing.Point(94, 36);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(55, 13);
            this.lblIPAddress.TabIndex = 4;
            this.lblIPAddress.TabStop = true;
            this.lblIPAddress.Text = "";
            this.lblIPAddress.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ctlNetworkHost_MouseClick);
            // 
            // lblManufacturer
            // 
            this.lblManufacturer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblManufacturer.BackColor = System.Drawing.Color.Transparent;
            this.lblManufacturer.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblManufacturer.Location = new System.Drawing.Point(223, 18);
            this.lblManufacturer.Name = "lblManufacturer";
            this.lblManufacturer.Size = new System.Drawing.Size(259, 16);
            this.lblManufacturer.TabIndex = 5;
            this.lblManufacturer.TabStop = true;
            this.lblManufacturer.Text = "";
            this.lblManufacturer.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblManufacturer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ctlNetworkHost_MouseClick);
            // 
            // lblModel
            // 
            this.lblModel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblModel.BackColor = System.Drawing.Color.Transparent;
            this.lblModel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblModel.Location = new System.Drawing.Point(220, 36);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(262, 16);
            this.lblModel.TabIndex = 6;
            this.lblModel.TabStop = true;
            this.lblModel.Text = "";
            this.lblModel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblModel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ctlNetworkHost_MouseClick);
            // 
            // lnkRisk
            // 
            this.lnkRisk.ActiveLinkColor = System.Drawing.Color.FromArgb(29, 116, 225);
            this.lnkRisk.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lnkRisk.AutoEllipsis = true;
            this.lnkRisk.BackColor = System.Drawing.Color.Transparent;
            this.lnkRisk.DisabledLinkColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.lnkRisk.ForeColor = System.Drawing.Color.FromArgb(29, 116, 225);
            this.lnkRisk.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkRisk.LinkColor = System.Drawing.Color.FromArgb(29, 116, 225);
            this.lnkRisk.Location = new System.Drawing.Point(482, 26);
            this.lnkRisk.Name = "lnkRisk";
            this.lnkRisk.Size = new System.Drawing.Size(84, 18);
            this.lnkRisk.TabIndex = 7;
            this.lnkRisk.TabStop = true;
            this.lnkRisk.Text = "";
            this.lnkRisk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkRisk.VisitedLinkColor = System.Drawing.Color.FromArgb(29, 116, 225);
            this.lnkRisk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRisk_LinkClicked);
            // 
            // contextMenu
            // 
            this.contextMenu.BackColor = System.Drawing.Color.White;
            this.contextMenu.ForeColor = System.Drawing.Color.FromArgb(17, 44, 78);
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemDetails,
            this.menuItemExcludeSep,
            this.menuItemExclude,
            this.menuItemRemoveExclude});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.ShowImageMargin = false;
            this.contextMenu.Size = new System.Drawing.Size(183, 98);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opened);
            // 
            // menuItemDetails
            // 
            this.menuItemDetails.Name = "menuItemDetails";
            this.menuItemDetails.Size = new System.Drawing.Size(182, 22);
            this.menuItemDetails.Text = "";
            this.menuItemDetails.Click += new System.EventHandler(this.menuItemDetails_Click_1);
            // 
            // menuItemExcludeSep
            // 
            this.menuItemExcludeSep.Name = "menuItemExcludeSep";
            this.menuItemExcludeSep.Size = new System.Drawing.Size(179, 6);
            // 
            // menuItemExclude
            // 
            this.menuItemExclude.Name = "menuItemExclude";
            this.menuItemExclude.Size = new System.Drawing.Size(182, 22);
            this.menuItemExclude.Text = "";
            this.menuItemExclude.Click += new System.EventHandler(this.menuItemExclude_Click);
            // 
            // lnkExcluded
            // 
            this.lnkExcluded.ActiveLinkColor = System.Drawing.Color.FromArgb(29, 116, 225);
            this.lnkExcluded.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lnkExcluded.AutoEllipsis = true;
            this.lnkExcluded.BackColor = System.Drawing.Color.Transparent;
            this.lnkExcluded.DisabledLinkColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.lnkExcluded.ForeColor = System.Drawing.Color.FromArgb(29, 116, 225);
            this.lnkExcluded.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkExcluded.LinkColor = System.Drawing.Color.FromArgb(29, 116, 225);
            this.lnkExcluded.Location = new System.Drawing.Point(483, 40);
            this.lnkExcluded.Name = "lnkExcluded";
            this.lnkExcluded.Size = new System.Drawing.Size(84, 18);
            this.lnkExcluded.TabIndex = 8;
            this.lnkExcluded.TabStop = true;
            this.lnkExcluded.Text = "";
            this.lnkExcluded.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkExcluded.Visible = false;
            this.lnkExcluded.VisitedLinkColor = System.Drawing.Color.FromArgb(29, 116, 225);
            this.lnkExcluded.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExcluded_LinkClicked);
            // 
            // menuItemRemoveExclude
            // 
            this.menuItemRemoveExclude.Name = "menuItemRemoveExclude";
            this.menuItemRemoveExclude.Size = new System.Drawing.Size(182, 22);
            this.menuItemRemoveExclude.Text = "";
            this.menuItemRemoveExclude.Click += new System.EventHandler(this.menuItemRemoveExclude_Click);
            // 
            // ctlNetworkHost
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblIPAddress);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblModel);
            this.Controls.Add(this.lblManufacturer);
            this.Controls.Add(this.lnkRisk);
            this.Controls.Add(this.pictHost);
            this.Controls.Add(this.lnkExcluded);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ctlNetworkHost";
            this.Size = new System.Drawing.Size(603, 68);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctlNetworkHost_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ctlNetworkHost_MouseClick);
            ((System.ComponentModel.ISupportInitialize)(this.pictHost)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
