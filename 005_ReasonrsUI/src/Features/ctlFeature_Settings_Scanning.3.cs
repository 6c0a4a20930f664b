using System;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using Reason;
using Reason.rsUI;
using Reason.rsUI.Managers;
using Reason.rsUI.Utils;
using Reason.rsUICtls;
namespace Reason.rsUI.Features
{
	public partial class ctlFeature_Settings_Scanning : UserControl
	{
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
					// The scroll bar is disposed here and set to null so a second Dispose call
					// skips it.
					if (ctlVScrollBar != null)
					{
						ctlVScrollBar.Dispose();
						ctlVScrollBar = null;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.LogInsert(GlobalInstances.__LINE__(), GlobalInstances.__FILE__(1), GlobalInstances.param(2550), GlobalInstances.__METH__(0), ex);
			}
			finally
			{
				// Runs even when disposing parts fails, so the base control is always released.
				base.Dispose(disposing);
			}
		}
		private void ctlFeature_Settings_Scanning_VisibleChanged(object sender, EventArgs e)
		{
			// Handlers save nothing until this is set, so the values loaded by SetupProperties are
			// not written back as user changes.
			didload = true;
		}
		private void SetupProperties()
		{
			try
			{
				// All radio buttons are cleared first so that only the one chosen below ends up
				// checked.
				SetChecked(this.rdoScanTypeFull, false);
				SetChecked(this.rdoScanTypeQuick, false);
				SetChecked(this.rdoDaysEvery, false);
				SetChecked(this.rdoDaysOther, false);
				int num = 1;
				int interval = -1;
				int num3 = -1;
				DateTime dateTime;
				// Fills day interval, hour and minute from the existing scheduled task; the
				// initial values stay in place if the task does not provide them.
				AutomationManager.GetTaskSchedule(AutomationManager.ScheduledScanName, true, out num, out interval, out num3, out dateTime);
				// A non-empty scheduled scan name means scanning is on: the schedule panel is
				// shown expanded and the stored choices are loaded.
				if (AutomationManager.ScheduledScanName != "")
				{
					this.panelSchedule.Visible = true;
					this.panelScheduleScans.Height = 335;
					UtilFunctions.CheckBoxSetChecked(this.ckScanning, true);
					if (Convert.ToString(Settings.Get("ActicoreScanType")) == "Full")
					{
						SetChecked(this.rdoScanTypeFull, true);
					}
					else
					{
						SetChecked(this.rdoScanTypeQuick, true);
					}
					// Out-of-range values from the task schedule are replaced by the defaults so
					// the time list always has something to match against.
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
							// Example: stored 14:30 with values "1400","1430" selects the "1430"
							// entry.
							int selectedIndex = 0;
							foreach (ComboBoxItem comboBoxItem in this.cmbScanTime.Items)
							{
								if (comboBoxItem.Value.Length <= 0)
								{
									continue;
								}
								int num4 = 0;
								// Each entry's Value is read as a four-digit HHMM string: first
								// two characters are the hour, next two the minute. A failed parse
								// leaves 0.
								int.TryParse(comboBoxItem.Value.Substring(0, 2), out num4);
								int num5 = 0;
								int.TryParse(comboBoxItem.Value.Substring(2, 2), out num5);
								// True once the entry is at or after the stored time, compared
								// hour first and minute only when the hours are equal.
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
							// A Value shorter than four characters or an index past the last item
							// throws here, so the list falls back to its first entry.
							this.cmbScanTime.SelectedIndex = 0;
						}
					}
					if (num == 2)
					{
						SetChecked(this.rdoDaysOther, true);
					}
					else
					{
						SetChecked(this.rdoDaysEvery, true);
					}
				}
				else
				{
					SetChecked(this.rdoScanTypeFull, true);
					SetChecked(this.rdoDaysOther, true);
					// With no schedule, a random entry from index 2 to 5 is preselected, so the
					// list must hold at least six items or the assignment throws into the outer
					// catch.
					int num6 = new Random().Next(2, 6);
					this.cmbScanTime.SelectedIndex = num6;
					this.panelSchedule.Visible = false;
					this.panelScheduleScans.Height = 110;
					UtilFunctions.CheckBoxSetChecked(this.ckScanning, false);
				}
				// Each of these options counts as on unless the stored value is exactly the string
				// "false", so a missing setting reads as on.
				UtilFunctions.CheckBoxSetChecked(this.ckNoificationScan, !object.Equals(Settings.Get("NotificationAntivirusScan"), "false"));
				UtilFunctions.CheckBoxSetChecked(this.ckNoificationScanScheduled, !object.Equals(Settings.Get("NotificationAntivirusScanScheduled"), "false"));
				UtilFunctions.CheckBoxSetChecked(this.ckOptimizeScan, !object.Equals(Settings.Get("AntivirusOptimizeScan"), "false"));
				string a = (string)Settings.Get("AntivirusScanFileTypes");
				if (a == "EXTENSION")
				{
					SetChecked(this.rdoFileTypesExtension, true);
				}
				else if (a == "FORMAT")
				{
					SetChecked(this.rdoFileTypesFormat, true);
				}
				else
				{
					// Any stored value other than EXTENSION or FORMAT, including a missing one,
					// shows as "all"; the all option saves INFECTABLE.
					SetChecked(this.rdoFileTypesAll, true);
				}
				UtilFunctions.CheckBoxSetChecked(this.ckCompoundArchives, !object.Equals(Settings.Get("AntivirusScanArchives"), "false"));
				UtilFunctions.CheckBoxSetChecked(this.ckCompoundInstallers, !object.Equals(Settings.Get("AntivirusScanOLEInstaller"), "false"));
				UtilFunctions.CheckBoxSetChecked(this.ckCompoundOLE, !object.Equals(Settings.Get("AntivirusScanOLEFiles"), "false"));
				UtilFunctions.CheckBoxSetChecked(this.ckMethodsHeuristics, !object.Equals(Settings.Get("AntivirusMethodsHeuristics"), "false"));
				UtilFunctions.CheckBoxSetChecked(this.ckMethodsCloud, !object.Equals(Settings.Get("AntivirusMethodsCloud"), "false"));
			}
			catch (Exception ex)
			{
				Logger.LogInsert(GlobalInstances.__LINE__(), GlobalInstances.__FILE__(1), GlobalInstances.param(2551), GlobalInstances.__METH__(0), ex);
			}
		}
		/// <summary>
		/// Reads the current controls and queues the schedule change on a thread-pool worker so the
		/// UI thread is not held while the schedule is applied. Does nothing before the control has
		/// become visible.
		/// </summary>
		private void SaveScheduler()
		{
			dd obj = null;
			try
			{
				if (this.didload)
				{
					obj = new dd();
					// Panel height follows the checkbox: 335 when scheduling is on, 110 when off,
					// matching the heights used when loading.
					if (!UtilFunctions.CheckBoxIsChecked(this.ckScanning))
					{
						this.panelSchedule.Visible = false;
						this.panelScheduleScans.Height = 110;
					}
					else
					{
						this.panelSchedule.Visible = true;
						this.panelScheduleScans.Height = 335;
					}
					obj.EnableSchedule = UtilFunctions.CheckBoxIsChecked(this.ckScanning);
					if (!IsChecked(this.rdoScanTypeFull))
					{
						Settings.save("ActicoreScanType", "Quick");
					}
					else
					{
						Settings.save("ActicoreScanType", "Full");
					}
					// Two days only for the "every other day" option; anything else schedules
					// daily.
					obj.daysInterval = 1;
					if (IsChecked(this.rdoDaysOther))
					{
						obj.daysInterval = 2;
					}
					obj.hour = 0;
					// With nothing selected the job runs at 00:00; a Value shorter than four
					// characters throws and is logged, and nothing is queued.
					if (this.cmbScanTime.SelectedItem != null)
					{
						int.TryParse(((ComboBoxItem)this.cmbScanTime.SelectedItem).Value.Substring(0, 2), out obj.hour);
					}
					obj.minute = 0;
					if (this.cmbScanTime.SelectedItem != null)
					{
						int.TryParse(((ComboBoxItem)this.cmbScanTime.SelectedItem).Value.Substring(2, 2), out obj.minute);
					}
					ThreadPool.QueueUserWorkItem(new WaitCallback(obj.wk));
				}
			}
			catch (Exception ex)
			{
				Logger.LogInsert(GlobalInstances.__LINE__(), GlobalInstances.__FILE__(1), GlobalInstances.param(2552), GlobalInstances.__METH__(0), ex);
			}
		}
		/// <summary>
		/// Clicking the control saves the whole schedule again and shows the confirmation toast.
		/// </summary>
		private void ctlFeature_Settings_Scanning_Click(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					SaveScheduler();
					Commons.ShowToast_Settings(GlobalInstances.param(2507));
				}
			}
			catch (Exception ex)
			{
				Logger.LogInsert(GlobalInstances.__LINE__(), GlobalInstances.__FILE__(1), GlobalInstances.param(2553), GlobalInstances.__METH__(0), ex);
			}
		}
		private void cmbTime_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					this.SaveScheduler();
					Commons.ShowToast_Settings(GlobalInstances.param(2507));
				}
			}
			catch (Exception ex)
			{
				Logger.LogInsert(GlobalInstances.__LINE__(), GlobalInstances.__FILE__(1), GlobalInstances.param(2554), GlobalInstances.__METH__(0), ex);
			}
		}
		/// <summary>
		/// Each radio change fires once for the button being cleared and once for the one being
		/// set, so a single switch can save and toast twice.
		/// </summary>
		private void rdoScanTypeFull_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					this.SaveScheduler();
					Commons.ShowToast_Settings(GlobalInstances.param(2507));
				}
			}
			catch (Exception ex)
			{
				Logger.LogInsert(GlobalInstances.__LINE__(), GlobalInstances.__FILE__(1), GlobalInstances.param(2554), GlobalInstances.__METH__(0), ex);
			}
		}
		private void rdoScanTypeQuick_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					this.SaveScheduler();
					Commons.ShowToast_Settings(GlobalInstances.param(2507));
				}
			}
			catch (Exception ex)
			{
				Logger.LogInsert(GlobalInstances.__LINE__(), GlobalInstances.__FILE__(1), GlobalInstances.param(2554), GlobalInstances.__METH__(0), ex);
			}
		}
		private void rdoDaysEvery_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					this.SaveScheduler();
					Commons.ShowToast_Settings(GlobalInstances.param(2507));
				}
			}
			catch (Exception ex)
			{
				Logger.LogInsert(GlobalInstances.__LINE__(), GlobalInstances.__FILE__(1), GlobalInstances.param(2554), GlobalInstances.__METH__(0), ex);
			}
		}
		private void rdoDaysOther_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					this.SaveScheduler();
					Commons.ShowToast_Settings(GlobalInstances.param(2507));
				}
			}
			catch (Exception ex)
			{
				Logger.LogInsert(GlobalInstances.__LINE__(), GlobalInstances.__FILE__(1), GlobalInstances.param(2554), GlobalInstances.__METH__(0), ex);
			}
		}
		private void ckOptimizeScan_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					// Stored as the strings "true" or "false", the form SetupProperties reads
					// back.
					Settings.save("AntivirusOptimizeScan", (!this.ckOptimizeScan.Checked) ? "false" : "true");
					Commons.ShowToast_Settings(GlobalInstances.param(2507));
				}
			}
			catch (Exception ex)
			{
				Logger.LogInsert(GlobalInstances.__LINE__(), GlobalInstances.__FILE__(1), GlobalInstances.param(2559), GlobalInstances.__METH__(0), ex);
			}
		}
		private void ckFileTypesAll_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					Settings.save("AntivirusScanFileTypes", "INFECTABLE");
					Commons.ShowToast_Settings(GlobalInstances.param(2507));
				}
			}
			catch (Exception ex)
			{
				Logger.LogInsert(GlobalInstances.__LINE__(), GlobalInstances.__FILE__(1), GlobalInstances.param(2568), GlobalInstances.__METH__(0), ex);
			}
		}
		private void ckFileTypesExtension_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					Settings.save("AntivirusScanFileTypes", "EXTENSION");
					Commons.ShowToast_Settings(GlobalInstances.param(2507));
				}
			}
			catch (Exception ex)
			{
				Logger.LogInsert(GlobalInstances.__LINE__(), GlobalInstances.__FILE__(1), GlobalInstances.param(2560), GlobalInstances.__METH__(0), ex);
			}
		}
		private void ckFileTypesFormat_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					Settings.save("AntivirusScanFileTypes", "FORMAT");
					Commons.ShowToast_Settings(GlobalInstances.param(2507));
				}
			}
			catch (Exception ex)
			{
				Logger.LogInsert(GlobalInstances.__LINE__(), GlobalInstances.__FILE__(1), GlobalInstances.param(2561), GlobalInstances.__METH__(0), ex);
			}
		}
		private void ckOptionCompoundArchives_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					Settings.save("AntivirusScanArchives", (!this.ckCompoundArchives.Checked) ? "false" : "true");
					Commons.ShowToast_Settings(GlobalInstances.param(2507));
				}
			}
			catch (Exception ex)
			{
				Logger.LogInsert(GlobalInstances.__LINE__(), GlobalInstances.__FILE__(1), GlobalInstances.param(2562), GlobalInstances.__METH__(0), ex);
			}
		}
		private void ckOptionCompoundInstallers_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (didload)
				{
					Settings.save("AntivirusScanOLEInstaller", (!this.ckCompoundInstallers.Checked) ? "false" : "true");
					Commons.ShowToast_Settings(GlobalInstances.param(2507));
				}
			}
			catch (Exception ex)
			{
				Logger.LogInsert(GlobalInstances.__LINE__(), GlobalInstances.__FILE__(1), GlobalInstances.param(2563), GlobalInstances.__METH__(0), ex);
			}
		}
	}
}
