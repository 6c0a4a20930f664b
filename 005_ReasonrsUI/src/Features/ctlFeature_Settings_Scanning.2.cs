/*
 * Builds the scheduled-scan settings page in one constructor pass. It fills the scan-time
 * drop-down with 48 half-hour entries, choosing 24-hour or AM/PM display text from the current
 * culture's short time pattern, while each item's value stays in 24-hour "HH:mm" form. It then
 * gives every label, radio button and check box its localized text, a font from FontTable and the
 * shared foreground colour, plus a hand cursor on the option check boxes. Event handlers are wired
 * and a custom vertical scroll bar is attached to panelMain only after all that setup. Any
 * exception is logged rather than rethrown, so the control can still be created in a partly
 * configured state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Reason;
using Reason.rsEngine;
using Reason.rsUICtls.BaseControls;
using Reason.rsUICtls;
using Reason.rsUtils;
using ComboBoxItem = Reason.rsUI.Features.ctlFeature_Settings_Appearance.ComboBoxItem;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Settings_Scanning : UserControl
    {
        /// <summary>
        /// Creates the page; nothing is passed in, so all text comes from Localization and the
        /// culture of the calling thread at construction time.
        /// </summary>
        public ctlFeature_Settings_Scanning()
        {
            try
            {
                // Double buffering is switched on before the designer code builds the child
                // controls, which reduces flicker when this control paints.
                DoubleBuffered = true;
                // Must run before anything below, because it creates cmbScanTime, the labels and
                // the check boxes; touching them first would throw, and the catch block would then
                // skip the rest of the setup.
                InitializeComponent();

                // The custom format specifier "t" marks an AM/PM designator, so a pattern like
                // "h:mm tt" takes the AM/PM list and "HH:mm" takes the 24-hour list.
                if (!System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.Contains("t"))
                {
                    // 24-hour list: the shown text equals the stored value. Index i holds i × 30
                    // minutes after midnight, so index 0 is 00:00, index 27 is 13:30 and index 47
                    // is 23:30. Both branches use the same order, so an index means the same time
                    // in either list.
                    cmbScanTime.Items.Add(new ComboBoxItem("00:00", "00:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("00:30", "00:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("01:00", "01:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("01:30", "01:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("02:00", "02:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("02:30", "02:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("03:00", "03:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("03:30", "03:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("04:00", "04:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("04:30", "04:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("05:00", "05:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("05:30", "05:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("06:00", "06:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("06:30", "06:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("07:00", "07:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("07:30", "07:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("08:00", "08:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("08:30", "08:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("09:00", "09:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("09:30", "09:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("10:00", "10:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("10:30", "10:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("11:00", "11:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("11:30", "11:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("12:00", "12:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("12:30", "12:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("13:00", "13:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("13:30", "13:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("14:00", "14:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("14:30", "14:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("15:00", "15:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("15:30", "15:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("16:00", "16:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("16:30", "16:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("17:00", "17:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("17:30", "17:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("18:00", "18:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("18:30", "18:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("19:00", "19:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("19:30", "19:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("20:00", "20:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("20:30", "20:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("21:00", "21:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("21:30", "21:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("22:00", "22:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("22:30", "22:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("23:00", "23:00"));
                    // The last 24-hour slot is 23:30, so neither list has an entry after it and
                    // none for 24:00.
                    cmbScanTime.Items.Add(new ComboBoxItem("23:30", "23:30"));
                }
                else
                {
                    // AM/PM list: the text follows the 12-hour clock, but the value is still the
                    // 24-hour string, so whatever reads the value gets the same time whichever
                    // list the culture picked.
                    cmbScanTime.Items.Add(new ComboBoxItem("12:00 AM", "00:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("12:30 AM", "00:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("1:00 AM", "01:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("1:30 AM", "01:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("2:00 AM", "02:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("2:30 AM", "02:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("3:00 AM", "03:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("3:30 AM", "03:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("4:00 AM", "04:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("4:30 AM", "04:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("5:00 AM", "05:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("5:30 AM", "05:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("6:00 AM", "06:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("6:30 AM", "06:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("7:00 AM", "07:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("7:30 AM", "07:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("8:00 AM", "08:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("8:30 AM", "08:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("9:00 AM", "09:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("9:30 AM", "09:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("10:00 AM", "10:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("10:30 AM", "10:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("11:00 AM", "11:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("11:30 AM", "11:30"));
                    // Noon is shown as "12:00 PM" and stored as "12:00", while midnight at the top
                    // of this list is "12:00 AM" stored as "00:00"; the hour alone does not tell
                    // them apart.
                    cmbScanTime.Items.Add(new ComboBoxItem("12:00 PM", "12:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("12:30 PM", "12:30"));
                    // From here the shown hour is the stored hour minus 12, e.g. "1:00 PM" stores
                    // "13:00" and "11:30 PM" stores "23:30".
                    cmbScanTime.Items.Add(new ComboBoxItem("1:00 PM", "13:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("1:30 PM", "13:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("2:00 PM", "14:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("2:30 PM", "14:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("3:00 PM", "15:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("3:30 PM", "15:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("4:00 PM", "16:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("4:30 PM", "16:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("5:00 PM", "17:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("5:30 PM", "17:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("6:00 PM", "18:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("6:30 PM", "18:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("7:00 PM", "19:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("7:30 PM", "19:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("8:00 PM", "20:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("8:30 PM", "20:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("9:00 PM", "21:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("9:30 PM", "21:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("10:00 PM", "22:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("10:30 PM", "22:30"));
                    cmbScanTime.Items.Add(new ComboBoxItem("11:00 PM", "23:00"));
                    cmbScanTime.Items.Add(new ComboBoxItem("11:30 PM", "23:30"));
                }
                // Font and colour are set once on the combo box after either branch, so both lists
                // look the same.
                cmbScanTime.Font = FontTable.FontDefault;
                cmbScanTime.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                // Each caption follows the same pattern: localized text, then FontHeader for the
                // page title, FontHeaderSmall for section headings and FontDefault for the
                // options, all with the same foreground colour.
                lblHeader.Text = Localization.ScheduledScan;
                lblHeader.Font = FontTable.FontHeader;
                lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                lblScanType.Text = Localization.ScanType;
                lblScanType.Font = FontTable.FontHeaderSmall;
                lblScanType.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                // The two scan-type radio buttons are set up together; any exclusive selection
                // between them depends on the container layout made in InitializeComponent.
                rdoScanTypeFull.Text = Localization.FullScan;
                rdoScanTypeFull.Font = FontTable.FontDefault;
                rdoScanTypeFull.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                rdoScanTypeQuick.Text = Localization.QuickScan;
                rdoScanTypeQuick.Font = FontTable.FontDefault;
                rdoScanTypeQuick.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                lblScanTime.Text = Localization.Scantime;
                lblScanTime.Font = FontTable.FontHeaderSmall;
                lblScanTime.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                lblScanDays.Text = Localization.ScanDays;
                lblScanDays.Font = FontTable.FontHeaderSmall;
                lblScanDays.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                // The day options and the enable check box fall under the scan-days heading above
                // and get the default font.
                rdoDaysEvery.Text = Localization.ScanDaysEvery;
                rdoDaysEvery.Font = FontTable.FontDefault;
                rdoDaysEvery.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                rdoDaysOther.Text = Localization.ScanDaysOther;
                rdoDaysOther.Font = FontTable.FontDefault;
                rdoDaysOther.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                // The radio buttons and this check box keep their default cursor; only the method,
                // optimization, compound-file and notification check boxes below are given
                // Cursors.Hand.
                ckScanning.Text = Localization.ScanEnabled;
                ckScanning.Font = FontTable.FontDefault;
                ckScanning.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                lblFileTypes.Text = Localization.FileTypes;
                lblFileTypes.Font = FontTable.FontHeaderSmall;
                lblFileTypes.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                // The three file-type options share the FileTypes heading and use the default
                // font.
                rdoFileTypesAll.Text = Localization.FileTypesAll;
                rdoFileTypesAll.Font = FontTable.FontDefault;
                rdoFileTypesAll.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                rdoFileTypesFormat.Text = Localization.FileTypesFormat;
                rdoFileTypesFormat.Font = FontTable.FontDefault;
                rdoFileTypesFormat.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                rdoFileTypesExtension.Text = Localization.FileTypesExtension;
                rdoFileTypesExtension.Font = FontTable.FontDefault;
                rdoFileTypesExtension.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                lblMethods.Text = Localization.Methods;
                lblMethods.Font = FontTable.FontHeaderSmall;
                lblMethods.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                // Method check boxes get the hand cursor, so they show as clickable when the
                // pointer is over them.
                ckMethodsHeuristics.Text = Localization.ScanHeuristics;
                ckMethodsHeuristics.Font = FontTable.FontDefault;
                ckMethodsHeuristics.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckMethodsHeuristics.Cursor = Cursors.Hand;

                ckMethodsSignatures.Text = Localization.ScanSignatures;
                ckMethodsSignatures.Font = FontTable.FontDefault;
                ckMethodsSignatures.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckMethodsSignatures.Cursor = Cursors.Hand;

                ckMethodsCloud.Text = Localization.ScanCloud;
                ckMethodsCloud.Font = FontTable.FontDefault;
                ckMethodsCloud.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckMethodsCloud.Cursor = Cursors.Hand;

                lblAdvancedHeader.Text = Localization.Advanced;
                lblAdvancedHeader.Font = FontTable.FontHeaderSmall;
                lblAdvancedHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                // The advanced section's explanatory text uses the default font, while its heading
                // just above uses the smaller header font.
                lblAdvancedDetails.Text = Localization.AdvancedScanInstructions;
                lblAdvancedDetails.Font = FontTable.FontDefault;
                lblAdvancedDetails.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                lblScanningHeader.Text = Localization.ScanningSettings;
                lblScanningHeader.Font = FontTable.FontHeaderSmall;
                lblScanningHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                // The optimize check box and its explanation are set up next to the scanning
                // heading; the explanation label uses FontHeaderSmall, not the default font used
                // by the other detail labels.
                ckOptimizeScan.Text = Localization.Optimize;
                ckOptimizeScan.Font = FontTable.FontDefault;
                ckOptimizeScan.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckOptimizeScan.Cursor = Cursors.Hand;
                lblOptimization.Text = Localization.OptimizeDetails;
                lblOptimization.Font = FontTable.FontHeaderSmall;
                lblOptimization.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblCompoundFiles.Text = Localization.CompoundFiles;
                lblCompoundFiles.Font = FontTable.FontHeaderSmall;
                lblCompoundFiles.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                // Each compound-file option gets text, font, colour and the hand cursor in the
                // same order as the method check boxes.
                ckCompoundArchives.Text = Localization.CompoundArchives;
                ckCompoundArchives.Font = FontTable.FontDefault;
                ckCompoundArchives.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckCompoundArchives.Cursor = Cursors.Hand;

                ckCompoundOLE.Text = Localization.CompundOLE;
                ckCompoundOLE.Font = FontTable.FontDefault;
                ckCompoundOLE.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckCompoundOLE.Cursor = Cursors.Hand;
                ckCompoundInstallers.Text = Localization.CompoundsInstallers;
                ckCompoundInstallers.Font = FontTable.FontDefault;
                ckCompoundInstallers.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckCompoundInstallers.Cursor = Cursors.Hand;

                // The scanning details label uses the default font, like lblAdvancedDetails.
                lblScanningDetails.Text = Localization.ScanningDetails;
                lblScanningDetails.Font = FontTable.FontDefault;
                lblScanningDetails.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                lblNotificationsHeader.Text = Localization.ScanningNotifications;
                lblNotificationsHeader.Font = FontTable.FontHeaderSmall;
                lblNotificationsHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                // The two notification check boxes follow the same setup as the other option check
                // boxes, including the hand cursor.
                ckNoificationScan.Text = Localization.DisplayScanningProgress;
                ckNoificationScan.Font = FontTable.FontDefault;
                ckNoificationScan.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckNoificationScan.Cursor = Cursors.Hand;

                ckNoificationScanScheduled.Text = Localization.ShowResultsOfStartupScans;
                ckNoificationScanScheduled.Font = FontTable.FontDefault;
                ckNoificationScanScheduled.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckNoificationScanScheduled.Cursor = Cursors.Hand;

                // Runs after every caption, font and item has been set, so no handler it attaches
                // is triggered by those assignments.
                InitializeEventHandlers();

                // The scroll bar is created in code; it is added to this control's own Controls
                // collection, not to panelMain, and AttachTo then links it to panelMain.
                ctlVScrollBar = new Reason.rsUICtls.BaseControls.VScrollBar();
                Controls.Add(ctlVScrollBar);
                ctlVScrollBar.AttachTo(panelMain, 8);
                // The bar is added after panelMain exists, and BringToFront puts it at the top of
                // the z-order so panelMain cannot paint over it.
                ctlVScrollBar.BringToFront();
            }
            catch (Exception ex)
            {
                // The exception is only logged with module, class and method names, so
                // construction still succeeds. Every step after the failing one is skipped, e.g. a
                // failure while setting captions leaves the handlers unwired and the scroll bar
                // missing.
                LogManager.logError("rsUI", "ctlFeature_Settings_Scanning", "ctlFeature_Settings_Scanning", "", ex);
            }
        }
    }
}
