/*
 * Gates the removal of a list of scan detections behind browser-reset, license and trial-limit
 * checks, then hands the actual removal to a thread-pool worker. Browser-related detections are
 * first turned into a list of hijacked browsers, and the user may be offered a search-provider
 * reset that must be confirmed before anything else runs. When the trial-limit setting is off, the
 * license mode and subscription status decide whether removal is blocked; when it is on, only the
 * detection count against the trial maximum decides. A blocked path logs the attempt, tells the
 * user why, usually returns the app to the standard UI, and returns early. Only a fully unblocked
 * path disables the result controls and queues the removal worker.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine;
using static Reason.rsEngine.ScanManager;
using WebBrowsers = Reason.rsEngine.Utilities.WebBrowserUtils.WebBrowsers;
using Reason.rsUI.Managers;
using Reason.rsUICtls;
using Reason.rsUtils;
using System.Runtime.CompilerServices;
using SubscriptionManager = Reason.rsUI.Managers.SubscriptionManager;
using SubscriptionStatuses = Reason.rsUtils.SubscriptionManager.SubscriptionStatuses;

namespace Reason.rsUI.Features
{
	internal partial class ctlFeature_Scan_Results : UserControl
	{
		/// <summary>
		/// Entry point for removing the given detections; inlining is disabled, so this method
		/// keeps its own frame on the call stack. Each exception is caught and logged rather than
		/// thrown to the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ctlFeature_Scan_Results__ProcessScanDetections(List<ScanDetectionObject> scanDetectionObjects, bool restorepoint)
		{
			try
			{
				// A null or empty list means there is nothing to remove, so the method ends before
				// any dialog, license check or worker is started.
				if (scanDetectionObjects == null)
					return;

				if (scanDetectionObjects.Count == 0)
					return;

				// Set only when the user picks the one provider value that triggers a reset and
				// then confirms it. The blocked paths below read it so they can still apply the
				// browser fix even when removal is refused.
				bool DoResetBrowserProvider = false;

				// Only search-settings and extension detections are passed in, so other detection
				// types never affect which browsers count as hijacked.
				var HijackedWebBrowsers = BrowserManager.GetHijackedWebBrowsers(scanDetectionObjects.FindAll(sdo => sdo.ObjectType == ScanDetectionObject.ObjectTypes.Browser_Search_Settings || sdo.ObjectType == ScanDetectionObject.ObjectTypes.Browser_Extension).ToList());
				// Starts as None so a failed or skipped dialog leaves no provider to apply later.
				var ResetBrowserProvider = BrowserManager.ResetBrowserProviders.None;
				try
				{
					// The dialog needs either several browsers or one browser that is not Unknown.
					// A single Unknown entry is skipped because there is no known browser to
					// reset. Every configuration and mode flag must also allow it, so quiet mode
					// never shows this dialog.
					if ((HijackedWebBrowsers.Count > 1 ||
					   (HijackedWebBrowsers.Count == 1 && HijackedWebBrowsers.First() != WebBrowsers.Unknown)) &&
					   ConfigurationManager.EnableBrowserReset &&
					   Program.IsICB &&
					   !Program.QuiteMode &&
					   BrowserManager.CheckIfBrowserIsConfiguredToQuarantineChanges())
					{
						if (HijackedWebBrowsers.Count > 0)
						{
							// Blocks until the user picks a provider. The chosen value is kept in
							// ResetBrowserProvider for the later call to FixSharedPreferenceFile.
							ResetBrowserProvider = BrowserManager.DialogChooseSearchProvider(this.ParentForm, HijackedWebBrowsers, "", "", false, Application.StartupPath, false, true, true);
							// Only this one provider choice turns on the reset; any other return
							// value, including None, leaves DoResetBrowserProvider false and skips
							// the confirmation.
							if (ResetBrowserProvider == BrowserManager.ResetBrowserProviders.Yahoo)
								DoResetBrowserProvider = true;

							if (DoResetBrowserProvider)
							{
								StringBuilder MsgRestoreConfigChanges = new StringBuilder("");
								MsgRestoreConfigChanges.AppendLine("<b>" + LanguageManager.TranslateString("Choose a new search provider if any", "Choose a new search provider if any").Replace("{0}", scanDetectionObjects.Count.ToString()) + "</b>");
								MsgRestoreConfigChanges.AppendLine("<br><b>" + LanguageManager.TranslateString("A system restore point will be made in case you wish to revert{0}back to previous configuration", "A system restore point will be made in case you wish to revert{0}back to previous configuration") + "</b>");
								MsgRestoreConfigChanges.AppendLine("<br><b>" + LanguageManager.TranslateString("Would you like to proceed?", "Would you like to proceed?") + "</b>");

								// Answering anything but Yes leaves the whole method, so neither
								// the browser fix nor removal nor the worker happens.
								if (Program.ShowMessageBox(this.ParentForm, MsgRestoreConfigChanges.ToString(), LanguageManager.TranslateString("Changing Browser Settings", "Changing Browser Settings"), MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1, MessageBoxIcon.Question, false) != DialogResult.Yes)
									return;
							}
						}
					}
				}
				catch (Exception ex)
				{
					// A failure anywhere in the browser step is only logged; processing goes on to
					// the license checks with whatever flag and provider values were set before
					// the failure.
					LogManager.logError(ConstantsFramework.MODULE_QUICKSCAN, Methodology.GetMethodString(), ConstantsFramework.RESULT_FAILED, "", ex);
				}

				// The two gates are exclusive: this license-mode block runs only when the
				// trial-limit setting is off, and the trial-count check further down requires it
				// to be on. A license mode not matched below falls through to removal unchecked.
				if (!ConfigurationManager.EnableMaxRemovalTrial)
				{
					// In Full mode a subscription still being processed or timed out blocks
					// removal.
					if (ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.Full)
					{
						var subStatus = SubscriptionManager.GetSubscriptionStatus();
						// In Full (paid) mode, only Processing and Timeout block removal. Any other
						// status, including expired-type values, falls through to the removal
						// below.
						if (subStatus == SubscriptionStatuses.Processing || subStatus == SubscriptionStatuses.Timeout)
						{
							// The browser reset the user already confirmed is applied even though
							// quarantine is refused.
							if (DoResetBrowserProvider)
							{
								// Rewrites browser preferences for the hijacked browsers using the
								// provider the user chose and the application folder.
								BrowserManager.FixSharedPreferenceFile(ResetBrowserProvider, HijackedWebBrowsers, Application.StartupPath);
							}

							// Records the refused attempt with the subscription status text so the
							// reason can be traced from the event log.
							EventLogManager.addQueuedEventLog(new EventLogManager.EventLog(ConstantsFramework.QUARANTINE_ATTEMPT, "", "", subStatus.ToString(), Methodology.GetMethodString(), 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive));

							// Which message appears depends on whether an update is available: the
							// dynamic box with an update button, or a plain modal box.
							if (ConfigurationManager.IsUpdateAvailable())
							{
								// The extra button caption and the trailing number are passed to
								// the dynamic message box. This path does not finish the scan or
								// switch UI here; that is left to the completion handler.
								Program.ShowMessageBoxDynamic(this.ParentForm,
										ConstantsFramework.QUARANTINE_ATTEMPT,
										string.Concat(new string[] {
															"<FONT COLOR=\"",
															ColorTable.HTMLRisk,
															"\" FONT=",
															ResourceManager.GetTimesNewRomanFontName(),
															"><B>Unable to quarantine harmful object found:</B> ",
															LanguageManager.TranslateString((scanDetectionObjects.Count == 1 ? "The harmful object {0} was" : "The harmful objects {0} were"), "The harmful objects {0} were").Replace("{0}", scanDetectionObjects.Count.ToString()),
															" ",
															LanguageManager.TranslateString((scanDetectionObjects.Count == 1 ? "still contains {0}" : "still contain {0}"), "may still contain").Replace("{0}", 10.ToString()),
															"</FONT>" }),
										LanguageManager.TranslateString("Unable to quarantine harmful object found", "Unable to quarantine harmful object found"),
										MessageBoxButtons.OK,
										MessageBoxDefaultButton.Button1,
										MessageBoxIcon.Information,
										true,
										"View Latest Update",
										90);

								// Registers the handler that runs once the dynamic message box is
								// closed.
								Program.ShowMessageBoxDynamicComplete(new Program.MessageBoxDynamicCompleteHandler(Program_MessageBoxDynamicComplete_OnLand));
							}
							else
							{
								// A plain modal box; the scan is finished and the standard UI
								// loaded only when the result is OK.
								if (Program.ShowMessageBox(this.ParentForm,
											string.Concat(new string[] {
															"<FONT COLOR=\"",
															ColorTable.HTMLRisk,
															"\" FONT=",
															ResourceManager.GetTimesNewRomanFontName(),
															"><B>Unable to quarantine harmful object found:</B> ",
															LanguageManager.TranslateString((scanDetectionObjects.Count == 1 ? "The harmful object {0} was" : "The harmful objects {0} were"), "The harmful objects {0} were").Replace("{0}", scanDetectionObjects.Count.ToString()),
															" ",
															LanguageManager.TranslateString((scanDetectionObjects.Count == 1 ? "still contains {0}" : "still contain {0}"), "still contains {0}").Replace("{0}", scanDetectionObjects.Count.ToString()),
															"</FONT>" }),
											LanguageManager.TranslateString("Unable to quarantine harmful object found", "Unable to quarantine harmful object found"),
											MessageBoxButtons.OK,
											MessageBoxDefaultButton.Button1,
											MessageBoxIcon.Information,
											true) == DialogResult.OK)
								{
									//Load App UI
									Program.FinishQuickScan(false, ApplicationTab.Scanner, "");
									// Moves the main form out of the scan-results view after
									// FinishQuickScan has run, so the order of these two calls is
									// kept.
									Program.ofrmMain.SwitchtoStandardUI();
								}
							}

							// Returning here skips removal whatever the user clicked in either
							// message box.
							return;
						}
					}
					else if (ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.Removal)
					{
						var subStatus = SubscriptionManager.GetSubscriptionStatus();
						// Removal mode is stricter than Full (paid). Any status other than Valid blocks.
						if (subStatus != SubscriptionStatuses.Valid)
						{
							// As in the Full branch, a confirmed browser reset is still applied
							// before the refusal is reported.
							if (DoResetBrowserProvider)
							{
								BrowserManager.FixSharedPreferenceFile(ResetBrowserProvider, HijackedWebBrowsers, Application.StartupPath);
							}

							// Same event entry as the Full branch, carrying the status that caused
							// the block.
							EventLogManager.addQueuedEventLog(new EventLogManager.EventLog(ConstantsFramework.QUARANTINE_ATTEMPT, "", "", subStatus.ToString(), Methodology.GetMethodString(), 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive));

							// The update check selects the same two message forms as in the Full
							// branch, with the same OK-only switch to the standard UI on the plain
							// path.
							if (ConfigurationManager.IsUpdateAvailable())
							{
								Program.ShowMessageBoxDynamic(this.ParentForm,
										ConstantsFramework.QUARANTINE_ATTEMPT,
										string.Concat(new string[] {
															"<FONT COLOR=\"",
															ColorTable.HTMLRisk,
															"\" FONT=",
															ResourceManager.GetTimesNewRomanFontName(),
															"><B>Unable to quarantine harmful object found:</B> ",
															LanguageManager.TranslateString((scanDetectionObjects.Count == 1 ? "The harmful object {0} was" : "The harmful objects {0} were"), "The harmful objects {0} were").Replace("{0}", scanDetectionObjects.Count.ToString()),
															" ",
															LanguageManager.TranslateString((scanDetectionObjects.Count == 1 ? "still contains {0}" : "still contain {0}"), "may still contain").Replace("{0}", 10.ToString()),
															"</FONT>" }),
										LanguageManager.TranslateString("Unable to quarantine harmful object found", "Unable to quarantine harmful object found"),
										MessageBoxButtons.OK,
										MessageBoxDefaultButton.Button1,
										MessageBoxIcon.Information,
										true,
										"View Latest Update",
										90);

								// The completion handler is again left to carry on after the
								// dynamic box closes.
								Program.ShowMessageBoxDynamicComplete(new Program.MessageBoxDynamicCompleteHandler(Program_MessageBoxDynamicComplete_OnLand));
							}
							else
							{
								// Only an OK result finishes the quick scan and switches the UI.
								if (Program.ShowMessageBox(this.ParentForm,
											string.Concat(new string[] {
															"<FONT COLOR=\"",
															ColorTable.HTMLRisk,
															"\" FONT=",
															ResourceManager.GetTimesNewRomanFontName(),
															"><B>Unable to quarantine harmful object found:</B> ",
															LanguageManager.TranslateString((scanDetectionObjects.Count == 1 ? "The harmful object {0} was" : "The harmful objects {0} were"), "The harmful objects {0} were").Replace("{0}", scanDetectionObjects.Count.ToString()),
															" ",
															LanguageManager.TranslateString((scanDetectionObjects.Count == 1 ? "still contains {0}" : "still contain {0}"), "still contains {0}").Replace("{0}", scanDetectionObjects.Count.ToString()),
															"</FONT>" }),
											LanguageManager.TranslateString("Unable to quarantine harmful object found", "Unable to quarantine harmful object found"),
											MessageBoxButtons.OK,
											MessageBoxDefaultButton.Button1,
											MessageBoxIcon.Information,
											true) == DialogResult.OK)
								{
									//Load App UI
									Program.FinishQuickScan(false, ApplicationTab.Scanner, "");
									Program.ofrmMain.SwitchtoStandardUI();
								}
							}

							// Any status other than Valid in Removal mode ends here without
							// queuing removal.
							return;
						}
					}
					else if (ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.Trial)
					{
						var subStatus = SubscriptionManager.GetSubscriptionStatus();
						// Trial mode blocks on Processing, NotFound or Timeout; unlike Full mode,
						// NotFound also counts as blocking.
						if (subStatus == SubscriptionStatuses.Processing || subStatus == SubscriptionStatuses.NotFound || subStatus == SubscriptionStatuses.Timeout)
						{
							// These trial branches log the attempt but do not apply the browser
							// fix, even if the user confirmed one.
							EventLogManager.addQueuedEventLog(new EventLogManager.EventLog(ConstantsFramework.QUARANTINE_ATTEMPT, "", "", subStatus.ToString(), Methodology.GetMethodString(), 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive));

							// The trial-ended notice is shown modally; its result is ignored, so
							// the UI switch below always follows.
							Program.ShowMessageBox(this.ParentForm,
										string.Concat(LanguageManager.TranslateString("Trial Expired", "Trial Expired"),
														": ",
														LanguageManager.TranslateString("It looks like your MaxRemoval trial has ended. Thanks for trying MaxRemoval but, if you want to continue using it, you will need to purchase a copy.", "It looks like your MaxRemoval trial has ended. Thanks for trying MaxRemoval but, if you want to continue using it, you will need to purchase a copy.")),
										LanguageManager.TranslateString("Unable to complete scan", "Unable to complete scan"),
										MessageBoxButtons.OK,
										MessageBoxDefaultButton.Button1,
										MessageBoxIcon.Information,
										true);

							//Load App UI
							Program.FinishQuickScan(false, ApplicationTab.Scanner, "");
							// Runs unconditionally after the notice, unlike the Full and Removal
							// branches, which switch only on OK.
							Program.ofrmMain.SwitchtoStandardUI();

							// Blocked trial removal ends the method here.
							return;
						}
					}
					else if (ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.FeaturesTrial)
					{
						var subStatus = SubscriptionManager.GetSubscriptionStatus();
						// FeaturesTrial uses the same three blocking statuses and the same steps
						// as the Trial branch.
						if (subStatus == SubscriptionStatuses.Processing || subStatus == SubscriptionStatuses.NotFound || subStatus == SubscriptionStatuses.Timeout)
						{
							EventLogManager.addQueuedEventLog(new EventLogManager.EventLog(ConstantsFramework.QUARANTINE_ATTEMPT, "", "", subStatus.ToString(), Methodology.GetMethodString(), 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive));

							Program.ShowMessageBox(this.ParentForm,
										string.Concat(LanguageManager.TranslateString("Trial Expired", "Trial Expired"),
														": ",
														LanguageManager.TranslateString("It looks like your MaxRemoval trial has ended. Thanks for trying MaxRemoval but, if you want to continue using it, you will need to purchase a copy.", "It looks like your MaxRemoval trial has ended. Thanks for trying MaxRemoval but, if you want to continue using it, you will need to purchase a copy.")),
										LanguageManager.TranslateString("Unable to complete scan", "Unable to complete scan"),
										MessageBoxButtons.OK,
										MessageBoxDefaultButton.Button1,
										MessageBoxIcon.Information,
										true);

							//Load App UI
							Program.FinishQuickScan(false, ApplicationTab.Scanner, "");
							// The scan is finished and the standard UI shown whatever the user
							// clicked.
							Program.ofrmMain.SwitchtoStandardUI();

							// Ends the method so the removal worker is never queued for a blocked
							// trial.
							return;
						}
					}
				}
				// Trial-count gate: it needs a non-quiet run with the trial limit on, more
				// detections than the trial maximum, and a subscription that is not Valid. For
				// example, with a maximum of 1, three detections are blocked while a single
				// detection passes on to removal.
				if (!Program.QuiteMode && ConfigurationManager.EnableMaxRemovalTrial && scanDetectionObjects.Count > Program.GetMaxTrialRemovals() && SubscriptionManager.GetSubscriptionStatus() != SubscriptionStatuses.Valid)
				{
					// The confirmed browser reset is applied even when the count limit stops
					// removal.
					if (DoResetBrowserProvider)
					{
						BrowserManager.FixSharedPreferenceFile(ResetBrowserProvider, HijackedWebBrowsers, Application.StartupPath);
					}

					// Logs both the detection count and the trial maximum, so the event shows by
					// how much the limit was exceeded.
					EventLogManager.addQueuedEventLog(new EventLogManager.EventLog(ConstantsFramework.QUARANTINE_DETECTED_OBJECTS_GT_MAXTRIAL, scanDetectionObjects.Count.ToString(), Program.GetMaxTrialRemovals().ToString(), "", "MaxRemovalQuarantineLicenseChecks", 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive));
					// The language is lower-cased before comparison, so a code in any letter case
					// selects this localized branch.
					if (LanguageManager.CurrentLanguage.ToLower() == (ConstantsMisc.LANGUAGE_JAPANESE))
					{
						// The localized message has separate forms for a maximum of 1, a maximum
						// of 0 and any other maximum. Each form fills in the maximum for {0} and
						// the detection count for the value placeholder constant.
						if (Program.GetMaxTrialRemovals() == 1)
						{
							Program.ShowMessageBox(this.ParentForm,
										string.Concat(new string[] {
														"<FONT COLOR=\"",
														ColorTable.HTMLRisk,
														"\" FONT=",
														ResourceManager.GetTimesNewRomanFontName(),
														"><B>Time to purchase MaxRemoval</B>\u3000\u4f53\u9a13\u7248\u3067\u306f1",
														scanDetectionObjects.Count == 1 ? "" : "\u500b",
														"\u3000\u3092",
														scanDetectionObjects.Count == 1 ? "\u524a\u9664" : "\u524a\u9664",
														"   \u4f53\u9a13\u7248\uff08Removal Trial Mode\uff09\u3067\u306f1",
														scanDetectionObjects.Count == 1 ? "\u3000\u4ee5\u4e0b\u306e\u6b8b\u7559\u7269\u3068\u5b58\u5728\u3059\u308b\u3059\u3079\u3066" : "\u3000\u4ee5\u4e0b\u306e\u6b8b\u7559\u7269\u3068\u5b58\u5728\u3059\u308b\u3059\u3079\u3066",
														"\u500b\u307e\u3067</FONT>" }
														).Replace("{0}", Program.GetMaxTrialRemovals().ToString()).Replace(ConstantsMisc.CONSTANT_VALUE_IN_STRING, scanDetectionObjects.Count.ToString()),
										LanguageManager.TranslateString("Unable to complete scan", "Unable to complete scan"),
										MessageBoxButtons.OK,
										MessageBoxDefaultButton.Button1,
										MessageBoxIcon.Information,
										true);
						}
						else if (Program.GetMaxTrialRemovals() == 0)
						{
							// Form used when the trial allows no removals at all.
							Program.ShowMessageBox(this.ParentForm,
										string.Concat(new string[] {
														"<FONT COLOR=\"",
														ColorTable.HTMLRisk,
														"\" FONT=",
														ResourceManager.GetTimesNewRomanFontName(),
														"><B>Time to purchase MaxRemoval</B>\u3000\u4f53\u9a13\u7248\u3067\u306f1",
														scanDetectionObjects.Count == 1 ? "" : "\u500b",
														"\u3000\u3092",
														scanDetectionObjects.Count == 1 ? "\u524a\u9664" : "\u524a\u9664",
														"   \u4f53\u9a13\u7248\uff08Removal Trial Mode\uff09\u3067\u306f0",
														scanDetectionObjects.Count == 1 ? "\u3000\u4ee5\u4e0b\u306e\u6b8b\u7559\u7269\u3068\u5b58\u5728\u3059\u308b\u3059\u3079\u3066" : "\u3000\u4ee5\u4e0b\u306e\u6b8b\u7559\u7269\u3068\u5b58\u5728\u3059\u308b\u3059\u3079\u3066",
														"\u500b\u307e\u3067</FONT>" }
														).Replace("{0}", Program.GetMaxTrialRemovals().ToString()).Replace(ConstantsMisc.CONSTANT_VALUE_IN_STRING, scanDetectionObjects.Count.ToString()),
										LanguageManager.TranslateString("Unable to complete scan", "Unable to complete scan"),
										MessageBoxButtons.OK,
										MessageBoxDefaultButton.Button1,
										MessageBoxIcon.Information,
										true);
						}
						else
						{
							// General form, in which the {0} placeholder is replaced with the
							// actual trial maximum.
							Program.ShowMessageBox(this.ParentForm,
										string.Concat(new string[] {
														"<FONT COLOR=\"",
														ColorTable.HTMLRisk,
														"\" FONT=",
														ResourceManager.GetTimesNewRomanFontName(),
														"><B>Time to purchase MaxRemoval</B>\u3000\u4f53\u9a13\u7248\u3067\u306f1",
														scanDetectionObjects.Count == 1 ? "" : "\u500b",
														"\u3000\u3092",
														scanDetectionObjects.Count == 1 ? "\u524a\u9664" : "\u524a\u9664",
														"   \u4f53\u9a13\u7248\uff08Removal Trial Mode\uff09\u3067\u306f{0}",
														scanDetectionObjects.Count == 1 ? "\u3000\u4ee5\u4e0b\u306e\u6b8b\u7559\u7269\u3068\u5b58\u5728\u3059\u308b\u3059\u3079\u3066" : "\u3000\u4ee5\u4e0b\u306e\u6b8b\u7559\u7269\u3068\u5b58\u5728\u3059\u308b\u3059\u3079\u3066",
														"\u500b\u307e\u3067</FONT>" }
														).Replace("{0}", Program.GetMaxTrialRemovals().ToString()).Replace(ConstantsMisc.CONSTANT_VALUE_IN_STRING, scanDetectionObjects.Count.ToString()),
										LanguageManager.TranslateString("Unable to complete scan", "Unable to complete scan"),
										MessageBoxButtons.OK,
										MessageBoxDefaultButton.Button1,
										MessageBoxIcon.Information,
										true);
						}
					}
					else
					{
						// Outside the localized branch, a maximum of exactly 1 picks the singular
						// wording and any other value picks the plural wording. Both fill in the
						// maximum and the detection count the same way.
						if (Program.GetMaxTrialRemovals() == 1)
						{
							Program.ShowMessageBox(this.ParentForm,
										LanguageManager.TranslateString("You can remove up to {0} object with the trial version.", "You can remove up to {0} object with the trial version.").Replace("{0}", Program.GetMaxTrialRemovals().ToString()).Replace(ConstantsMisc.CONSTANT_VALUE_IN_STRING, scanDetectionObjects.Count.ToString()),
										LanguageManager.TranslateString("Unable to complete scan", "Unable to complete scan"),
										MessageBoxButtons.OK,
										MessageBoxDefaultButton.Button1,
										MessageBoxIcon.Information,
										true);
						}
						else
						{
							// Plural wording, used also for a maximum of 0.
							Program.ShowMessageBox(this.ParentForm,
										LanguageManager.TranslateString("You can remove up to {0} objects with the trial version.", "You can remove up to {0} objects with the trial version.").Replace("{0}", Program.GetMaxTrialRemovals().ToString()).Replace(ConstantsMisc.CONSTANT_VALUE_IN_STRING, scanDetectionObjects.Count.ToString()),
										LanguageManager.TranslateString("Unable to complete scan", "Unable to complete scan"),
										MessageBoxButtons.OK,
										MessageBoxDefaultButton.Button1,
										MessageBoxIcon.Information,
										true);
						}
					}

					// Every message in the trial-count path is followed by finishing the scan and
					// loading the standard UI, whatever the user clicked.
					Program.FinishQuickScan(false, ApplicationTab.Scanner, "");
					Program.ofrmMain.SwitchtoStandardUI();

					// Removal is refused for the whole list; the code does not remove just the
					// allowed number of items.
					return;
				}

				// Only reached when no gate blocked. The list, header checkbox and quarantine
				// button are disabled so the selection cannot change and removal cannot be started
				// again while the worker runs.
				listScanResults.Enabled = false;
				ckHeader.Enabled = false;
				cmdQuarantine.Enabled = false;

				// The tray message is updated with the number of detections being removed before
				// the background work begins.
				Program.ofrmMain.AdjustTrayIconMessage(ConstantsMisc.TRAY_ICON_MAIN_STRING_RESULTS_REMOVING, scanDetectionObjects.Count);
				// Removal itself runs on a thread-pool thread, so this method returns at once and
				// the UI thread stays free.
				ThreadPool.QueueUserWorkItem(new WaitCallback(ReportWorker_Scanner_RemovingItems));
			}
			catch (Exception ex)
			{
				// Any failure in the gating or setup is logged and swallowed. If it happens before
				// the controls are disabled, they stay enabled and no worker is queued.
				LogManager.logError(ConstantsFramework.MODULE_QUICKSCAN, Methodology.GetMethodString(), ConstantsFramework.RESULT_FAILED, "", ex);
			}
		}
	}
}
