using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using Reason.rsUI;
using Reason.rsUI.Managers;
using rsUtils = Reason.rsUtils;

namespace Reason.rsUI.Features {
    /// <summary>
    /// Provides network interface select feature
    /// </summary>
    public partial class ctlFeature_Network : UserControl { 

        //
        // UI
        //
        private void panelStart_Paint( object sender, PaintEventArgs args ) {
            try {
                // Fill with header color if no panel
                if ( panelStart.Controls.Count == 0 ) {
                    // The whole panel is painted in the header color only while it has no child
                    // controls.
                    args.Graphics.Clear( this.panelHeader.BackColor );
                }
            } catch { } 
        }

        //
        // Implementation
        //

        /// <summary>
        /// Refreshes the interface
        /// </summary>
        private void UpdateStartSelect() {

            // The panel is hidden before anything else, so any exception below leaves the selector
            // hidden rather than half set up.
            try {

                // Hide start select by default
                this.panelStartSelect.Visible = false;

                // Determine if more then one visible interface
                int countNetworkInterfaces = 0;

                // Get interfaces
                foreach ( var networkInterface in Network.NetworkInterface.getNetworkInterfaces().OrderBy( o => o.NetworkInterfaceBase?.Name ) ) {
                    // Entries without a base interface are skipped here; the ordering above uses a
                    // null-conditional so that they can be sorted without throwing.
                    if ( networkInterface.NetworkInterfaceBase == null ) continue;
                    if ( networkInterface.NetworkInterfaceBase.NetworkInterfaceType == NetworkInterfaceType.Loopback ) continue;
                    if ( networkInterface.NetworkInterfaceBase.NetworkInterfaceType == NetworkInterfaceType.Tunnel ) continue;
                    // Only interfaces that are up count, so one live adapter plus disconnected
                    // ones still hides the selector.
                    if ( networkInterface.NetworkInterfaceBase.OperationalStatus != OperationalStatus.Up ) continue;

                    // Count
                    countNetworkInterfaces++; 
                }

                // Set visible if more then one
                if ( countNetworkInterfaces > 1 ) {

                    // Setup label
                    this.lblStartSelect.Text = string.Empty;
                    // The visible text is emptied; the message is carried in
                    // AccessibleDescription, which names either the selected interface or the
                    // default.
                    this.lblStartSelect.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteLight;
                    this.lblStartSelect.Visible = true;

                    // If interface selected, use that
                    if ( currentNetworkInterface != null )
                        this.lblStartSelect.AccessibleDescription = LanguageManager.GetText( "NIC-INFACE-HELP", "Select an interface, now using" ) + " " + currentNetworkInterface.NetworkInterfaceBase.Name;
                    // Otherwise suggest default
                    else
                        this.lblStartSelect.AccessibleDescription = LanguageManager.GetText( "NIC-INFACE-HELP", "Select an interface, now using" ) + " " + LanguageManager.GetText( "NIC-INFACE-ANY", "Any" );

                    // Same pattern as the label: empty text, with the click hint held in
                    // AccessibleDescription.
                    this.lnkStartSelect.Text = string.Empty;
                    this.lnkStartSelect.LinkColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteLight;
                    this.lnkStartSelect.AccessibleDescription = "(" + LanguageManager.GetText( "click", "click" ) + ")";
                    //
                    this.panelStartSelect.Visible = true;
                }

            } catch ( Exception e ) {

                // The file name takes the current time to the minute, so exceptions in the same
                // minute share one name pattern.
                Reason.rsEngine.LogManager.logError( "Feature_Network", "updateStartSelect", "", "exception occurred", e );

            }
                
        }

        //
        // Events
        //
        void lnkStartSelect_LinkClicked( object sender, LinkLabelLinkClickedEventArgs args ) {
            // The adapter chooser opens unless a check runs; the selector is refreshed only when a
            // new adapter was chosen.
            try {
                // Pick the adapter, then show the choice
                if ( !scanning && SelectNetworkInterface() )
                    UpdateStartSelect();
            } catch ( Exception e ) {
                Reason.rsEngine.LogManager.logError( "Feature_Network", "startSelectLink_LinkClicked", "", "exception occurred", e );
            }
        }
        /// <summary>
        /// The debug link: the adapter and the hosts found, as XML, saved to a temporary file and opened. Every failure
        /// is swallowed, so a failed step just means nothing opens.
        /// </summary>
        void lnkDetail_LinkClicked( object sender, LinkLabelLinkClickedEventArgs args ) {
            try {
                string path = (string) CombinePath( GetTempPath(), NewGuid().ToString() + ".xml" );
                WriteFile( path, GetOuterXml( GetInterfaceXml( currentNetworkInterface ) ), false );
                Process.Start( path );
            } catch {
            }
        }
    }

}
