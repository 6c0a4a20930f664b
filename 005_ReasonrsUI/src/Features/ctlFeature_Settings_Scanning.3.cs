/*
 * Holds the scanning settings panel. SetupProperties fills its radio buttons, check boxes and time
 * list from AutomationManager's scheduled task and from Settings. The change handlers write the
 * user's edits back, but only once didload is true, and didload is set when the control's
 * visibility changes. Schedule edits (enable, scan type, days, time) go through SaveScheduler,
 * which hands a dd object to the thread pool. The other options are written straight to Settings.
 * Each save shows the same 3000 ms note, and errors are logged instead of being thrown.
 */
using System;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using Reason;
using Reason.rsUI;
using Reason.rsUI.Managers;
using Reason.rsEngine;
using Reason.rsUI.BaseControls;
using ComboBoxItem = Reason.rsUI.Features.ctlFeature_Settings_Appearance.ComboBoxItem;
using Reason.rsUICtls;
namespace Reason.rsUI.Features
{
	public partial class ctlFeature_Settings_Scanning : UserControl
	{
		/// <summary>
		/// Disposes the designer components and the custom scroll bar, then nulls the scroll bar so
		/// a second Dispose skips it. base.Dispose sits in finally so the base control is released
		/// even when that cleanup throws.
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
					if (ctlVScrollBar != null)
					{
						ctlVScrollBar.Dispose();
						ctlVScrollBar = null;
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Settings_Scanning", "Dispose", Program.GetString(2550), ex);
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		/// <summary>
		/// Any visibility change, including hiding, sets didload, and no shown code clears it.
		/// Until this has fired, every handler below ignores changes, so check states set in code
		/// beforehand are not saved.
		/// </summary>
		private void ctlFeature_Settings_Scanning_VisibleChanged(object sender, EventArgs e)
		{
			didload = true;
		}
		private void SetupProperties()
		{
			try
			{
				// Clears all four radio buttons so that only the branch below decides which ones
				// end up checked.
				this.rdoScanTypeFull.Checked = false;
				this.rdoScanTypeQuick.Checked = false;
				this.rdoDaysEvery.Checked = false;
				this.rdoDaysOther.Checked = false;
				int num = 1;
				int interval = -1;
				int num3 = -1;
				DateTime dateTime;
				// Called whether or not a scheduled scan exists. num is read as the day interval,
				// interval as the hour and num3 as the minute.
				AutomationManager.GetTaskSchedule(AutomationManager.ScheduledScanName, true, out num, out interval, out num3, out dateTime);
				// A non-empty scan name counts as "scheduling on". It shows the tall panel (335)
				// and loads the stored values. These heights must match the ones SaveScheduler
				// uses.
				if (AutomationManager.ScheduledScanName != "")
				{
					this.panelSchedule.Visible = true;
					this.panelScheduleScans.Height = 335;
					this.ckScanning.Checked = true;
					// Any stored value other than exactly "Full", including a missing one, selects
					// Quick.
					if (Convert.ToString(Settings.getSettingString("ActicoreScanType")) == "Full")
					{
						this.rdoScanTypeFull.Checked = true;
					}
					else
					{
						this.rdoScanTypeQuick.Checked = true;
					}
					// An hour outside 0–23 or a minute outside 0–60 is replaced by the
					// AutomationManager defaults before the time list is searched.
					if (interval < 0 || interval > 23)
					{
						interval = AutomationManager.ScheduledScanDefaultHour;
					}
					if (num3 < 0 || num3 > 60)
					{
						num3 = AutomationManager.ScheduledScanDefaultMinute;
					}
					if (this.cmbScanTime.Items != null && this.cmbScanTime.Items.Count > 0)
					{
						try
						{
							// Index of the first time entry not earlier than the stored hour and
							// minute; if every entry is earlier it ends at Items.Count. Entries
							// with an empty Value are skipped without advancing the index.
							// Example: stored 14:30 with values "14:00","14:30" selects the "14:30"
							// entry.
							int selectedIndex = 0;
							foreach (ComboBoxItem comboBoxItem in this.cmbScanTime.Items)
							{
								if (comboBoxItem.Value.Length <= 0)
								{
									continue;
								}
								int num4 = 0;
								// Each entry's Value is read as an "HH:mm" string: first
								// two characters are the hour, the two after the colon the minute. A failed parse
								// leaves 0.
								int.TryParse(comboBoxItem.Value.Substring(0, 2), out num4);
								int num5 = 0;
								int.TryParse(comboBoxItem.Value.Substring(3, 2), out num5);
								// Stops at the first entry whose time is at or after the stored
								// time, so an in-between time rounds up. Example: stored 14:45
								// with entries "14:00","14:30","15:00" passes index 0 and 1 and
								// stops at "15:00", index 2.
								if (interval <= num4 && (interval != num4 || num3 <= num5))
								{
									break;
								}
								selectedIndex++;
							}
							this.cmbScanTime.SelectedIndex = selectedIndex;
						}
						catch
						{
							// A Value shorter than five characters or an index past the last item
							// throws here, so the list falls back to its first entry.
							this.cmbScanTime.SelectedIndex = 0;
						}
					}
					// Only an interval of exactly 2 selects "every other day". Any other value,
					// including the initial 1, selects "every day".
					if (num == 2)
					{
						this.rdoDaysOther.Checked = true;
					}
					else
					{
						this.rdoDaysEvery.Checked = true;
					}
				}
				else
				{
					this.rdoScanTypeFull.Checked = true;
					this.rdoDaysOther.Checked = true;
					// Random.Next(2, 6) returns 2 to 5, so the default time is one of list entries
					// 2–5. A list with fewer than six items throws here, and the outer catch then
					// skips every option loaded below.
					int num6 = new Random().Next(2, 6);
					this.cmbScanTime.SelectedIndex = num6;
					this.panelSchedule.Visible = false;
					this.panelScheduleScans.Height = 110;
					this.ckScanning.Checked = false;
				}
				// object.Equals makes each of these boxes checked unless the setting is exactly
				// the string "false". A missing or null setting therefore shows as checked.
				this.ckNoificationScan.Checked = !object.Equals(Settings.getSettingString("NotificationAntivirusScan"), "false");
				this.ckNoificationScanScheduled.Checked = !object.Equals(Settings.getSettingString("NotificationAntivirusScanScheduled"), "false");
				this.ckOptimizeScan.Checked = !object.Equals(Settings.getSettingString("AntivirusOptimizeScan"), "false");
				string a = (string)Settings.getSettingString("AntivirusScanFileTypes");
				// "EXTENSION" and "FORMAT" select their own buttons. Anything else, including the
				// "INFECTABLE" that rdoFileTypesAll saves, selects All.
				if (a == "EXTENSION")
				{
					this.rdoFileTypesExtension.Checked = true;
				}
				else if (a == "FORMAT")
				{
					this.rdoFileTypesFormat.Checked = true;
				}
				else
				{
					this.rdoFileTypesAll.Checked = true;
				}
				this.ckCompoundArchives.Checked = !object.Equals(Settings.getSettingString("AntivirusScanArchives"), "false");
				this.ckCompoundInstallers.Checked = !object.Equals(Settings.getSettingString("AntivirusScanOLEInstaller"), "false");
				this.ckCompoundOLE.Checked = !object.Equals(Settings.getSettingString("AntivirusScanOLEFiles"), "false");
				this.ckMethodsHeuristics.Checked = !object.Equals(Settings.getSettingString("AntivirusMethodsHeuristics"), "false");
				this.ckMethodsCloud.Checked = !object.Equals(Settings.getSettingString("AntivirusMethodsCloud"), "false");
				this.ckMethodsSignatures.Checked = !object.Equals(Settings.getSettingString("AntivirusMethodsSignatures"), "false");
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Settings_Scanning", "SetupProperties", Program.GetString(2551), ex);
			}
		}
		/// <summary>
		/// Reads the whole schedule from the controls on every call, not just the control that
		/// changed. The panel height and visibility are updated here too, so toggling ckScanning
		/// resizes the view.
		/// </summary>
		private void SaveScheduler()
		{
			dd obj = null;
			try
			{
				if (this.didload)
				{
					obj = new dd();
					if (!this.ckScanning.Checked)
					{
						this.panelSchedule.Visible = false;
						this.panelScheduleScans.Height = 110;
					}
					else
					{
						this.panelSchedule.Visible = true;
						this.panelScheduleScans.Height = 335;
					}
					obj.EnableSchedule = this.ckScanning.Checked;
					if (!this.rdoScanTypeFull.Checked)
					{
						// The scan type goes to Settings at once on the UI thread. It is not part
						// of the dd object.
						Settings.setSetting("ActicoreScanType", "Quick");
					}
					else
					{
						Settings.setSetting("ActicoreScanType", "Full");
					}
					// Every-other-day becomes 2 and every-day becomes 1, the same values
					// SetupProperties reads back from the task.
					obj.daysInterval = 1;
					if (this.rdoDaysOther.Checked)
					{
						obj.daysInterval = 2;
					}
					obj.hour = 0;
					// With nothing selected the job runs at 00:00; a Value shorter than five
					// characters throws and is logged, and nothing is queued.
					if (this.cmbScanTime.SelectedItem != null)
					{
						int.TryParse(((ComboBoxItem)this.cmbScanTime.SelectedItem).Value.Substring(0, 2), out obj.hour);
					}
					obj.minute = 0;
					if (this.cmbScanTime.SelectedItem != null)
					{
						int.TryParse(((ComboBoxItem)this.cmbScanTime.SelectedItem).Value.Substring(3, 2), out obj.minute);
					}
					// The scheduling work runs on a thread-pool thread and the UI does not wait
					// for it. Each call builds and queues its own dd instance.
					ThreadPool.QueueUserWorkItem(new WaitCallback(obj.wk));
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Settings_Scanning", "SaveScheduler", Program.GetString(2552), ex);
			}
		}
		/// <summary>
		/// Clicking the panel itself saves the current schedule again and shows the note.
		/// </summary>
		private void ctlFeature_Settings_Scanning_Click(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					SaveScheduler();
					frmBase.Note(Program.GetString(2507), 3000);
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Settings_Scanning", "ctlFeature_Settings_Scanning_Click", Program.GetString(2553), ex);
			}
		}
		/// <summary>
		/// Changing the time saves the whole schedule. The same SaveScheduler call is used by each
		/// radio handler below.
		/// </summary>
		private void cmbScanTime_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					this.SaveScheduler();
					frmBase.Note(Program.GetString(2507), 3000);
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Settings_Scanning", "cmbScanTime_SelectedIndexChanged", Program.GetString(2554), ex);
			}
		}
		/// <summary>
		/// CheckedChanged fires for both the button being unchecked and the one being checked. If
		/// the two scan-type buttons share a container, one switch saves the schedule twice.
		/// </summary>
		private void rdoScanTypeFull_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					this.SaveScheduler();
					frmBase.Note(Program.GetString(2507), 3000);
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Settings_Scanning", "rdoScanTypeFull_CheckedChanged", Program.GetString(2554), ex);
			}
		}
		private void rdoScanTypeQuick_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					this.SaveScheduler();
					frmBase.Note(Program.GetString(2507), 3000);
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Settings_Scanning", "rdoScanTypeQuick_CheckedChanged", Program.GetString(2554), ex);
			}
		}
		private void rdoDaysEvery_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					this.SaveScheduler();
					frmBase.Note(Program.GetString(2507), 3000);
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Settings_Scanning", "rdoDaysEvery_CheckedChanged", Program.GetString(2554), ex);
			}
		}
		private void rdoDaysOther_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					this.SaveScheduler();
					frmBase.Note(Program.GetString(2507), 3000);
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Settings_Scanning", "rdoDaysOther_CheckedChanged", Program.GetString(2554), ex);
			}
		}
		/// <summary>
		/// Writes the literal strings "true"/"false", the same form SetupProperties compares
		/// against.
		/// </summary>
		private void ckOptimizeScan_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					Settings.setSetting("AntivirusOptimizeScan", (!this.ckOptimizeScan.Checked) ? "false" : "true");
					frmBase.Note(Program.GetString(2507), 3000);
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Settings_Scanning", "ckOptimizeScan_CheckedChanged", Program.GetString(2559), ex);
			}
		}
		/// <summary>
		/// These three handlers write a fixed value whenever their button raises CheckedChanged.
		/// They do not read the button's Checked state.
		/// </summary>
		private void rdoFileTypesAll_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					Settings.setSetting("AntivirusScanFileTypes", "INFECTABLE");
					frmBase.Note(Program.GetString(2507), 3000);
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Settings_Scanning", "rdoFileTypesAll_CheckedChanged", Program.GetString(2568), ex);
			}
		}
		private void rdoFileTypesExtension_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					Settings.setSetting("AntivirusScanFileTypes", "EXTENSION");
					frmBase.Note(Program.GetString(2507), 3000);
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Settings_Scanning", "rdoFileTypesExtension_CheckedChanged", Program.GetString(2560), ex);
			}
		}
		private void rdoFileTypesFormat_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					Settings.setSetting("AntivirusScanFileTypes", "FORMAT");
					frmBase.Note(Program.GetString(2507), 3000);
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Settings_Scanning", "rdoFileTypesFormat_CheckedChanged", Program.GetString(2561), ex);
			}
		}
		/// <summary>
		/// Stores the box state as "true"/"false" under the archive key that SetupProperties reads.
		/// </summary>
		private void ckCompoundArchives_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					Settings.setSetting("AntivirusScanArchives", (!this.ckCompoundArchives.Checked) ? "false" : "true");
					frmBase.Note(Program.GetString(2507), 3000);
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Settings_Scanning", "ckCompoundArchives_CheckedChanged", Program.GetString(2562), ex);
			}
		}
		/// <summary>
		/// Stores the installer option under the same key that SetupProperties uses for
		/// ckCompoundInstallers.
		/// </summary>
		private void ckCompoundInstallers_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					Settings.setSetting("AntivirusScanOLEInstaller", (!this.ckCompoundInstallers.Checked) ? "false" : "true");
					frmBase.Note(Program.GetString(2507), 3000);
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Settings_Scanning", "ckCompoundInstallers_CheckedChanged", Program.GetString(2563), ex);
			}
		}
	}
}
