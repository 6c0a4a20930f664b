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
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.Label lblAdvancedHeader;
		private System.Windows.Forms.Label lblAdvancedDetails;
		private System.Windows.Forms.Label lblOptimization;
		private System.Windows.Forms.Label lblFileTypes;
		private System.Windows.Forms.Label lblCompoundFiles;
		private System.Windows.Forms.Label lblMethods;
		private System.Windows.Forms.Label lblScanningDetails;
		private System.Windows.Forms.Label lblScanningHeader;
		private System.Windows.Forms.Label lblScanTime;
		private System.Windows.Forms.Label lblScanDays;
		private System.Windows.Forms.Label lblScanType;
		private System.Windows.Forms.Label lblNotificationsHeader;
		private Reason.rsUICtls.CommonControls.Help help;
		private Reason.rsUICtls.BaseControls.FlowLayoutPanel panelMain;
		private Reason.rsUICtls.BaseControls.Panel panel1;
		private Reason.rsUICtls.BaseControls.Panel panelAdvanced;
		private Reason.rsUICtls.BaseControls.Panel panelScheduleScans;
		private Reason.rsUICtls.BaseControls.CheckBox ckOptimizeScan;
		private Reason.rsUICtls.BaseControls.Panel panel2;
		/// <summary>
		/// Windows Forms radio buttons exclude each other only within one parent container, so
		/// these three file-type choices must share a parent to allow a single selection.
		/// </summary>
		private Reason.rsUICtls.BaseControls.RadioButton rdoFileTypesExtension;
		private Reason.rsUICtls.BaseControls.RadioButton rdoFileTypesFormat;
		private Reason.rsUICtls.BaseControls.RadioButton rdoFileTypesAll;
		private Reason.rsUICtls.BaseControls.CheckBox ckCompoundInstallers;
		private Reason.rsUICtls.BaseControls.CheckBox ckCompoundArchives;
		private Reason.rsUICtls.BaseControls.CheckBox ckCompoundOLE;
		private Reason.rsUICtls.BaseControls.CheckBox ckMethodsSignatures;
		private Reason.rsUICtls.BaseControls.CheckBox ckMethodsHeuristics;
		private Reason.rsUICtls.BaseControls.CheckBox ckMethodsCloud;
		private Reason.rsUICtls.BaseControls.Panel panelSchedule;
		private Reason.rsUICtls.BaseControls.Panel panel3;
		/// <summary>
		/// The same container rule applies here, so the every-day and other-day choices must share
		/// a parent to stay mutually exclusive.
		/// </summary>
		private Reason.rsUICtls.BaseControls.RadioButton rdoDaysEvery;
		private Reason.rsUICtls.BaseControls.RadioButton rdoDaysOther;
		private Reason.rsUICtls.BaseControls.Panel panel4;
		/// <summary>
		/// Quick and full scan follow the same container rule and must share a parent.
		/// </summary>
		private Reason.rsUICtls.BaseControls.RadioButton rdoScanTypeFull;
		private Reason.rsUICtls.BaseControls.RadioButton rdoScanTypeQuick;
		private Reason.rsUICtls.BaseControls.ComboBox cmbScanTime;
		/// <summary>
		/// The master scanning switch is a Toggle, unlike the CheckBox options below it.
		/// </summary>
		private Reason.rsUICtls.BaseControls.Toggle ckScanning;
		private Reason.rsUICtls.BaseControls.Panel panelBasic;
		private Reason.rsUICtls.BaseControls.CheckBox ckNoificationScan;
		private Reason.rsUICtls.BaseControls.CheckBox ckNoificationScanScheduled;
		private Reason.rsUICtls.BaseControls.Panel panelHeader;
	}
}
