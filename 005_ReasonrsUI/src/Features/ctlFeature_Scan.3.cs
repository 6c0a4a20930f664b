/*
 * Drives the scan page's progress display. A timer tick pushes the percentage forward by one when
 * no accepted progress has arrived for more than 65 seconds. Detail callbacks trim the reported
 * text, count the calls and update the detail and count labels. The progress setter accepts only
 * values that rise within 1..100 and forwards them to the scan monitor. The category setter maps a
 * scan category to resource text. Shared state is Program.ScanningPercent,
 * lastScanProgressPercentTime, currentScanCount and ScanPaused. Label writes go through
 * Control.Invoke and are skipped once the control is disposed, and each method logs and swallows
 * its exceptions.
 */
using System;
using System.Reflection;
using System.Security.Policy;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUICtls;
using Reason.rsUI.Pages;

namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Scan : UserControl
    {
		/// <summary>
		/// Acts only while a scan runs unpaused and the percentage is strictly between 0 and 99.
		/// Example: at 40% with the last accepted update 70 seconds ago it calls
		/// UpdateScanProgress(41), which resets the timestamp, so the next bump needs another 65
		/// seconds; from 98 it can reach 99, then stops.
		/// </summary>
		private void tScanProcess_Tick(object sender, EventArgs e)
		{
			try
			{
				if (ScanManager.IsScanning && !ScanPaused)
				{
					if (Program.ScanningPercent > 0 && Program.ScanningPercent < 99)
					{
						// A timestamp of zero or less means no progress has been accepted yet, so
						// there is nothing to time out against.
						if (lastScanProgressPercentTime <= 0)
						{
							// do nothing
						}
						else
						{
							DateTime oNow = DateTime.Now;
							// Ticks are 100-nanosecond units, so TotalSeconds converts the raw
							// difference into seconds for the 65-second check.
							TimeSpan spScanPercentTime = new TimeSpan(oNow.Ticks - lastScanProgressPercentTime);
							if (spScanPercentTime.TotalSeconds > 65)
							{
								// default failsafe timeout is 65 seconds in case we can't get progress for some reason

								UpdateScanProgress(Program.ScanningPercent + 1);
							}
						}
					}
				}
			}
			catch (Exception oEx) { rsUIGlobals.LogException(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, oEx); }
		}

		/// <summary>
		/// Returns early while paused without counting; otherwise each call, even with null or
		/// empty details, increments currentScanCount used in the "(n of max)" label.
		/// </summary>
		void UpdateScanDetail(int percent, string details)
		{
			try
			{
				if (ScanPaused)
					return;
				currentScanCount++;

				if (details != null)
				{
					details = details.Replace(Environment.NewLine, " ");
					// Keeps only the text from the first backslash through the second, inclusive.
					// Example: "Scanning C:\Windows\System32\x.dll" becomes "\Windows\". With one
					// or no backslash, lastIndex stays -1 or below begIndex and the text is left
					// unchanged.
					int begIndex = details.IndexOf("\\"), lastIndex = -1;
					if (begIndex > -1)
					{
						lastIndex = details.IndexOf("\\", begIndex + 1);
					}
					if (lastIndex > begIndex)
					{
						details = details.Substring(begIndex, lastIndex + 1 - begIndex);
					}
				}

				// The detail and count labels change only for non-empty details, but the progress
				// update between them runs either way.
				if (details != null && details.Length > 0 && !IsDisposed)
					lblScanDetail.Invoke(new MethodInvoker(delegate { lblScanDetail.InvokeWrapper((details == null || details.Length <= 0) ? "" : details); }));

				UpdateScanProgress(percent);

				if (details != null && details.Length > 0 && !IsDisposed)
					lblScanCount.Invoke(new MethodInvoker(delegate { string sCount = String.Format("({0} of {1})", currentScanCount, currentScanMaxCount); lblScanCount.InvokeWrapper((sCount == null || sCount.Length <= 0) ? "" : sCount); }));
			}
			catch (Exception oEx) { rsUIGlobals.LogException(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, oEx); }
		}
		/// <summary>
		/// Drops zero or negative values, anything over 100 and anything not above the stored
		/// percentage, so repeats and backward steps are ignored.
		/// </summary>
		void UpdateScanProgress(int percent)
		{
			try
			{
				if (percent > 0)
				{
					if (percent > 100 || percent <= Program.ScanningPercent)
					{
						// do nothing
					}
					else
					{
						// On an accepted value the monitor is notified before the stored
						// percentage changes.
						rsUI.AvScanMonitor.SendScanContinue(percent);
						Program.ScanningPercent = percent;
						if (!IsDisposed)
							lblScanStatusPercent.Invoke(new MethodInvoker(delegate { string sPercent = percent + "%"; lblScanStatusPercent.InvokeWrapper((sPercent == null || sPercent.Length <= 0) ? "" : sPercent); }));
						// Resetting the timestamp here restarts the 65-second failsafe window
						// measured by the timer tick.
						lastScanProgressPercentTime = DateTime.Now.Ticks;
					}
				}
			}
			catch (Exception oEx) { rsUIGlobals.LogException(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, oEx); }
		}

		/// <summary>
		/// Skipped while paused. Categories with an empty branch, the combined flag values,
		/// MainUpdate, FixingFinished and any unlisted value leave strcategory empty, which blanks
		/// the category label.
		/// </summary>
		void UpdateScanCategory(ScanManager.ScanCategories category)
		{
			try
			{
				if (ScanPaused)
					return;
				string strcategory = "";
				if (category == ScanManager.ScanCategories.Memory)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_Memory");
				}
				else if (category == ScanManager.ScanCategories.Processes)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_Processes");
				}
				else if (category == ScanManager.ScanCategories.Registry)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_Registry");
				}
				else if (category == ScanManager.ScanCategories.HardDrive)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_HardDrive");
				}
				else if (category == ScanManager.ScanCategories.WirelessDevices)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_WirelessDevices");
				}
				else if (category == ScanManager.ScanCategories.PossibleThreats)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_PossibleThreats");
				}
				else if (category == ScanManager.ScanCategories.ScanMenu)
				{
				}
				else if (category == ScanManager.ScanCategories.ScanUtility)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_ScanUtility");
				}
				else if (category == ScanManager.ScanCategories.ScanRequest)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_ThreatRecheck");
				}
				else if (category == ScanManager.ScanCategories.Updating)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_Updating");
				}
				else if (category == ScanManager.ScanCategories.SuspectThreat)
				{
				}
				else if (category == ScanManager.ScanCategories.ScanRequestAfterReboot)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_ScanMalwareRequestAfterReboot");
				}
				else if (category == ScanManager.ScanCategories.SendingSubmission)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_SendingQurei");
				}
				else if (category == ScanManager.ScanCategories.RestoreSettings)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_RestoreSettings");
				}
				else if (category == ScanManager.ScanCategories.FixPaused)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_FixPaused");
				}
				else if (category == ScanManager.ScanCategories.UpdatingAndScan)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_UpdateAndScan");
				}
				else if (category == ScanManager.ScanCategories.FixingFinished)
				{
					// do nothing
				}
				else if (category == ScanManager.ScanCategories.RestoreSDISettings)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_RestoreSDISettings");
				}
				else if (category == (ScanManager.ScanCategories.Registry | ScanManager.ScanCategories.Memory | ScanManager.ScanCategories.Processes | ScanManager.ScanCategories.HardDrive | ScanManager.ScanCategories.WirelessDevices | ScanManager.ScanCategories.PossibleThreats))
				{
					// do nothing
				}
				else if (category == ScanManager.ScanCategories.FixAll)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_FixAll");
				}
				else if (category == (ScanManager.ScanCategories.Registry | ScanManager.ScanCategories.Processes | ScanManager.ScanCategories.HardDrive | ScanManager.ScanCategories.SuspectThreat))
				{
					// do nothing
				}
				else if (category == ScanManager.ScanCategories.FixThreatsPreRename)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_FixThreatsPreRename");
				}
				else if (category == ScanManager.ScanCategories.FixThreatsPostRename)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_FixThreatsPostRename");
				}
				else if (category == ScanManager.ScanCategories.FixThreatsPostReboot)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_FixThreatsPostReboot");
				}
				else if (category == ScanManager.ScanCategories.DownloadingRootkit)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_DownloadingRootkitEngine");
				}
				else if (category == ScanManager.ScanCategories.Zeroing)
				{
					strcategory = (string)Program.oResourceManager.GetObject("TEXT_Zeroing");
				}
				else if (category == ScanManager.ScanCategories.MainUpdate)
				{
					// do nothing
				}
				else
				{
					// do nothing
				}
				if (!IsDisposed)
				{
					// The detail label is cleared on every category change, so a path from the
					// previous category does not linger under the new one.
					lblScanDetail.Invoke(new MethodInvoker(delegate { lblScanDetail.InvokeWrapper(""); }));
					lblScanCategory.Invoke(new MethodInvoker(delegate { lblScanCategory.InvokeWrapper((strcategory == null || strcategory.Length <= 0) ? "" : strcategory); }));
				}
			}
			catch (Exception oEx) { rsUIGlobals.LogException(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, oEx); }
		}
		void UpdateScanProgress(ScanManager.ScanDetectionObject.ObjectTypes objType, string objPath, bool isFix)
		{
		}
    }
}
