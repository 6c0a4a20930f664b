/*
 * Declares the child controls of a remediation options panel. They are grouped by area: network,
 * policy restrictions, Windows, and the Internet Explorer, Firefox, Chrome and Edge browsers, each
 * with a header label and checkboxes for individual resets. An apply button, status label,
 * progress bar and loading image sit alongside them. Only fields are declared here, and no member
 * acts on them.
 */
using System.Windows.Forms;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Remediation : UserControl
    {
        // The shared tooltip is declared (and created) in ctlFeature_Remediation.2.cs.
        /// <summary>
        /// Scroll bar is kept apart from panelMain, so scrolling the option list has to be wired up
        /// by hand rather than through AutoScroll.
        /// </summary>
        private Reason.rsUICtls.BaseControls.VScrollBar ctlVScrollBar;

        /// <summary>
        /// A bool field starts as false when the control is constructed, until some code sets it.
        /// </summary>
        private bool didload;

        /// <summary>
        /// Follows the usual Windows Forms pattern of a container whose components are disposed
        /// with the control; it stays null until assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Reason.rsUICtls.BaseControls.Panel panelNetwork;
        private Reason.rsUICtls.BaseControls.CheckBox ckInternetResetProxies;
        private Reason.rsUICtls.BaseControls.CheckBox ckInternetResetWinsock;
        private System.Windows.Forms.Label lblInternetHeader;
        private Reason.rsUICtls.BaseControls.Panel panel2;
        private Reason.rsUICtls.BaseControls.CheckBox ckRestrictionsUserPolicies;
        private Reason.rsUICtls.BaseControls.CheckBox ckRestrictionsGroupPolicies;
        private System.Windows.Forms.Label lblRestrictionsHeader;
        private Reason.rsUICtls.BaseControls.Panel panel3;
        private Reason.rsUICtls.BaseControls.CheckBox ckWindowsExplorer;
        private Reason.rsUICtls.BaseControls.CheckBox ckWindowsStartups;
        private Reason.rsUICtls.BaseControls.CheckBox ckWindowsCommands;
        private System.Windows.Forms.Label lblWindowsHeader;
        private Reason.rsUICtls.BaseControls.Panel panelIE;
        private Reason.rsUICtls.BaseControls.CheckBox ckIEPolicies;
        private Reason.rsUICtls.BaseControls.CheckBox ckIEHomepage;
        private System.Windows.Forms.Label lblIEHeader;
        private Reason.rsUICtls.BaseControls.Button cmdApply;
        private Reason.rsUICtls.BaseControls.Panel panelBottom;
        private Reason.rsUICtls.BaseControls.Panel panelFirefox;
        private Reason.rsUICtls.BaseControls.CheckBox ckFirefoxSearch;
        private Reason.rsUICtls.BaseControls.CheckBox ckFirefoxHomePage;
        private System.Windows.Forms.Label lblFirefoxHeader;
        private Reason.rsUICtls.BaseControls.Panel panelChrome;
        private Reason.rsUICtls.BaseControls.CheckBox ckChromeSearch;
        private Reason.rsUICtls.BaseControls.CheckBox ckChromeHomepage;
        private System.Windows.Forms.Label lblChromeHeader;
        /// <summary>
        /// Field order does not show which panel a checkbox belongs to: ckIESearch,
        /// ckRestrictionsAppLocker and ckWindowsSFC come after the Chrome fields, though their
        /// names match earlier groups.
        /// </summary>
        private Reason.rsUICtls.BaseControls.CheckBox ckIESearch;
        private Reason.rsUICtls.BaseControls.CheckBox ckRestrictionsAppLocker;
        private Reason.rsUICtls.BaseControls.CheckBox ckWindowsSFC;
        private Reason.rsUICtls.BaseControls.Panel panelEdge;
        private Reason.rsUICtls.BaseControls.CheckBox ckEdgeSearch;
        private Reason.rsUICtls.BaseControls.CheckBox ckEdgeHomepage;
        private System.Windows.Forms.Label lblEdgeHeader;
        /// <summary>
        /// Declared apart from the other Internet reset checkboxes, so check the layout code rather
        /// than this order when moving it.
        /// </summary>
        private Reason.rsUICtls.BaseControls.CheckBox ckInternetResetNameServers;
        private System.Windows.Forms.Label lblStatus;
        private Reason.rsUICtls.BaseControls.Panel panelHeader;
        private Reason.rsUICtls.CommonControls.Help help;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblHeaderSub;
        private Reason.rsUICtls.BaseControls.PictureBox pictureBox1;
        /// <summary>
        /// A FlowLayoutPanel places its children in the order they were added, so that order, not
        /// this field order, sets the on-screen sequence of the option panels.
        /// </summary>
        private Reason.rsUICtls.BaseControls.FlowLayoutPanel panelMain;
        private Reason.rsUICtls.BaseControls.ProgressBar progressBar;
        private Reason.rsUICtls.BaseControls.Panel panel4;
        private Reason.rsUICtls.BaseControls.PictureBox loadingStart;
    }
}
