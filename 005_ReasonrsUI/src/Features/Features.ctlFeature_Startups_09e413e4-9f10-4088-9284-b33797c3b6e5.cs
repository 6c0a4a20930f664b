/*
 * Fills the startup-items list of ctlFeature_Startups from a fixed list of 83 ASEP identifiers.
 * For each one it asks Reason.rsEngine.ASEPs for the matching entries, filters them, and rates
 * their risk with LocalDetectionManager. It then adds a heading row plus one row per entry to
 * listViewItems. The work runs off the UI thread, so changes to the list, progress bar, labels and
 * buttons are marshalled through Invoke or BeginInvoke and skipped once the control is disposed.
 * Live entries that still carry a risk are gathered under a Risk Status heading and preselected.
 * Other entries go to their ASEP's group, and quarantined entries are appended per ASEP from
 * ASEPQuarantine.
 */
using Reason.rsEngine;
using Reason.rsUICtls;
using Reason.rsUtils;
using Reason.rsEngine.Utilities;
using Reason.rsUI.Managers;
using Reason.rsUICtls.Utils.imageProcessUtils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using EventLog = Reason.rsUtils.EventLogManager.EventLog;

namespace Reason.rsUI.Features
{
	using ASEP = Reason.rsEngine.ASEP;

	internal partial class ctlFeature_Startups : UserControl
	{
		/// <summary>
		/// Rebuilds the whole list from scratch. It counts displayed rows in num and live risky
		/// rows in countdetections; countdetections later decides whether cmdRemove is enabled. The
		/// outer try/finally makes sure the loading indicators are hidden and the flags are reset
		/// even when the inner catch has logged an error or the loop has returned early.
		/// </summary>
		private void reloadItems()
		{
			// Declared outside both try blocks so the finally block can read it when enabling
			// cmdRemove.
			int countdetections = 0;
			try
			{
				try
				{
					// The control can be closed while this runs, so each UI call is guarded by
					// IsDisposed. Invoke runs the delegate on the control's UI thread and waits
					// for it.
					if (!IsDisposed)
					{
						listViewItems.Invoke((MethodInvoker)delegate
						{
							listViewItems.Items.Clear();
						});
					}
					// The order of this list sets the order of the headings and of the progress.
					// It holds 83 values; URLMON, GREENSTREET, INPROCHANDLER32 and INPROCSERVERX86
					// each appear twice, so those ASEPs are queried twice.
					List<string> ASEPs = new List<string>();
					ASEPs.AddRange(new List<string>
					{
						ASEP.SHELL_TYPE_LOAD_ASEP,
						ASEP.IE_HELPER_OBJECT_ASEP,
						ASEP.SHELL_TYPE_RUN_ASEP,
						ASEP.SHELL_TYPE_RUN_ONCE_ASEP,
						ASEP.SHELL_TYPE_RUN_ONCE_EX_ASEP,
						ASEP.SHELL_TYPE_RUN_SERVICES_ASEP,
						ASEP.SHELL_TYPE_RUN_SERVICES_ONCE_ASEP,
						ASEP.SHELL_TYPE_POLICY_EXPLORER_RUN_ASEP,
						ASEP.SHELL_TYPE_POLICY_SYSTEM_RUN_ASEP,
						ASEP.SHELL_TYPE_UNDER_NT_WINDOWS_ASEP,
						ASEP.SHELL_TYPE_UNDER_WINDOWS_ASEP,
						ASEP.SHELL_TYPE_UNDER_WIN32_WINDOWS_ASEP,
						ASEP.SHELL_TYPE_ACTIVE_SETUP_ASEP,
						ASEP.SHELL_USERINIT_SYSINIT_ASEP
					});
					ASEPs.AddRange(new List<string>
					{
						ASEP.SHELL_WINLOGON_USERINIT_ASEP,
						ASEP.SHELL_WINLOGON_SHELL_ASEP
					});
					ASEPs.AddRange(new List<string>
					{
						ASEP.SHELL_POLICY_EXPLORER_RUN_HKCU_ASEP
					});
					ASEPs.AddRange(new List<string>
					{
						ASEP.SHELL_POLICY_SYSTEM_RUN_HKCU_ASEP
					});
					ASEPs.AddRange(new List<string>
					{
						ASEP.SHELL_APPCL_SHELL32_ASEP,
						ASEP.SHELL_APPCL_SHELLNOROAM_ASEP,
						ASEP.SHELL_APPCL_WINDOWS_ASEP,
						ASEP.SHELL_APPCL_CODEWIN32_ASEP,
						ASEP.SHELL_APPCL_NTCURRENTNOTIFY_ASEP,
						ASEP.SHELL_APPCL_CTFMON_ASEP,
						ASEP.SHELL_APPCL_URLMON_ASEP,
						ASEP.SHELL_APPCL_GREENSTREET_ASEP,
						ASEP.SHELL_APPCL_INPROCSERVER_ASEP,
						ASEP.SHELL_APPCL_INPROCSERVER32_ASEP,
						ASEP.SHELL_APPCL_INPROCHANDLER_ASEP,
						ASEP.SHELL_APPCL_INPROCHANDLER32_ASEP,
						ASEP.SHELL_APPCL_INPROCSERVERX86_ASEP,
						ASEP.SHELL_APPCL_INPROCSERVERX64_ASEP,
						ASEP.SHELL_APPCL_ALLFILESYSTEMOBJECTS_ASEP,
						ASEP.SHELL_APPCL_DIRECTORY_ASEP,
						ASEP.SHELL_APPCL_DIRECTORYSERVER32_ASEP
					});
					ASEPs.AddRange(new List<string>
					{
						ASEP.SHELL_APPCL_DIRECTORYSERVERX64_ASEP,
						ASEP.SHELL_APPCL_FOLDER_ASEP,
						ASEP.SHELL_APPCL_FOLDERSERVER32_ASEP,
						ASEP.SHELL_APPCL_FOLDERSERVERX64_ASEP,
						ASEP.SHELL_APPCL_DRIVE_ASEP,
						ASEP.SHELL_APPCL_DRIVESERVER32_ASEP,
						ASEP.SHELL_APPCL_DRIVESERVERX64_ASEP,
						ASEP.SHELL_APPCL_FILE_ASEP,
						ASEP.SHELL_APPCL_FILESERVER32_ASEP
					});
					ASEPs.AddRange(new List<string>
					{
						ASEP.SHELL_APPCL_FILESERVERX64_ASEP,
						ASEP.SHELL_APPCL_DESKTOPINIFILE_ASEP,
						ASEP.SHELL_APPCL_DLLFILE_ASEP,
						ASEP.SHELL_APPCL_EXEFILE_ASEP,
						ASEP.SHELL_APPCL_HTAFILE_ASEP,
						ASEP.SHELL_APPCL_HTMLFILE_ASEP,
						ASEP.SHELL_APPCL_HTTPFILE_ASEP,
						ASEP.SHELL_APPCL_HTTPSFILE_ASEP,
						ASEP.SHELL_APPCL_JPEGFILE_ASEP,
						ASEP.SHELL_APPCL_LINKEDFILE_ASEP,
						ASEP.SHELL_APPCL_LNKFILE_ASEP,
						ASEP.SHELL_APPCL_PLUGINHOST_ASEP,
						ASEP.SHELL_APPCL_PLUGINHOST3_ASEP,
						ASEP.SHELL_APPCL_URLFILE_ASEP,
						ASEP.SHELL_APPCL_INTERNETSHORTCUT_ASEP,
						ASEP.SHELL_APPCL_VIRTUALFOLDER_ASEP,
						ASEP.SHELL_APPCL_VIRTUALFOLDERSERVER32_ASEP,
						ASEP.SHELL_APPCL_VIRTUALFOLDERSERVERX64_ASEP,
						ASEP.SHELL_APPCL_ASPFILE_ASEP,
						ASEP.SHELL_APPCL_JSFILE_ASEP,
						ASEP.SHELL_APPCL_VBSFILE_ASEP,
						ASEP.SHELL_APPCL_VBEFILE_ASEP,
						ASEP.SHELL_APPCL_WSFFILE_ASEP,
						ASEP.SHELL_APPCL_URLMON_ASEP,
						ASEP.SHELL_APPCL_GREENSTREET_ASEP,
						ASEP.SHELL_APPCL_WSHFILE_ASEP,
						ASEP.SHELL_APPCL_BATFILE_ASEP,
						ASEP.SHELL_APPCL_CMDFILE_ASEP,
						ASEP.SHELL_APPCL_COMFILE_ASEP,
						ASEP.SHELL_APPCL_PIFFILE_ASEP,
						ASEP.SHELL_APPCL_SCRFILE_ASEP,
						ASEP.SHELL_APPCL_CPLFILE_ASEP,
						ASEP.SHELL_APPCL_MSCFILE_ASEP,
						ASEP.SHELL_APPCL_REGFILE_ASEP,
						ASEP.SHELL_APPCL_INPROCHANDLER32_ASEP,
						ASEP.SHELL_APPCL_INPROCSERVERX86_ASEP,
						ASEP.SHELL_APPCL_PS1FILE_ASEP,
						ASEP.SHELL_APPCL_JSEFILE_ASEP,
						ASEP.SHELL_APPCL_CHMFILE_ASEP
					});
					// Marks a reload in progress; the finally block clears it again.
					this.loading = true;
					List<string> list = new List<string>();
					Exclusions.getExcludedFiles();
					// Only the exact string "True" counts as on. Any other value, including a
					// missing one, hides WFPProtected entries further down.
					bool addunsigned = Settings.getSettingString("ShowWindowsStartups") == "True";
					// Fetched once for all ASEPs and filtered by ASEP inside the loop.
					List<ASEPObject> quarnatinedASEPObjects = ASEPQuarantine.getQuarnatinedASEPObjects("");
					// Keyed by lower-cased file path across all ASEPs. A file already seen under
					// an earlier ASEP, or earlier in the same one, is recorded here but not shown
					// again.
					Dictionary<string, List<ASEPObject>> dictionary = new Dictionary<string, List<ASEPObject>>();
					int num = 0;
					// Starts at 1 and is advanced after each ASEP's entries are fetched. It feeds
					// the progress label, the group key and the progress percentage.
					int asepindex = 1;

					foreach (string asep in ASEPs)
					{
						try
						{
							// Group key for this ASEP's ordinary rows, built from the index before
							// it is advanced, e.g. "1" followed by the first ASEP's value.
							string text2 = asepindex.ToString() + asep;
							if (IsDisposed)
							{
								break;
							}
							if (!IsDisposed)
							{
								// Invoke is synchronous, so the captured asepindex is read before
								// the increment below.
								lblProgress.Invoke((MethodInvoker)delegate
								{
									lblProgress.Text = asepindex + " " + asep;
								});
							}

							List<ASEPObject> list2 = new List<ASEPObject>();
							// Fills list2 through the ref parameter with the entries registered
							// under this ASEP.
							Reason.rsEngine.ASEPs.getASEPMatchingResourceObjects("", asep, ref list2);
							List<ASEPObject> list3 = new List<ASEPObject>();
							// Checked again after the engine call, which may take long, so a
							// disposed control stops the loop before any more UI work.
							if (IsDisposed)
							{
								break;
							}
							asepindex++;
							// Highest risk first, so when one file appears several times under
							// this ASEP, the riskiest entry is the one that claims the path in the
							// dictionary.
							foreach (ASEPObject tempAsepObject in list2.OrderByDescending(x => x.FileObject.ScanObject.Risk))
							{
								bool skip = false;
								string pathKey = tempAsepObject.FilePath.ToLower();
								// A path seen before is appended to its list and skipped, so each
								// file is shown at most once per reload.
								if (dictionary.ContainsKey(pathKey))
								{
									dictionary[pathKey].Add(tempAsepObject);
									skip = true;
								}
								else
								{
									dictionary.Add(pathKey, new List<ASEPObject> { tempAsepObject });
								}
								// Each check below runs only if no earlier one has already decided
								// to skip, so the order matters. A missing file is skipped before
								// a FileObject is ever built for it.
								if (!skip && tempAsepObject.State == ASEPObject.States.Disabled)
								{
									skip = true;
								}
								if (!skip && !File.Exists(tempAsepObject.FilePath))
								{
									skip = true;
								}
								if (!skip && tempAsepObject.FileObject == null)
								{
									tempAsepObject.FileObject = new FileObject(tempAsepObject.FilePath);
								}
								if (tempAsepObject.FileObject == null)
								{
									skip = true;
								}
								if (!skip && Exclusions.isExcluded(tempAsepObject.FileObject, true))
								{
									skip = true;
								}
								if (!skip && tempAsepObject.FileObject != null)
								{
									if (string.Equals(tempAsepObject.FileObject.FileSignerName, "", StringComparison.OrdinalIgnoreCase))
									{
										skip = true;
									}
									if (string.Equals(tempAsepObject.FileObject.FileSignerName, "", StringComparison.OrdinalIgnoreCase))
									{
										skip = true;
									}
								}
								if (!skip && !tempAsepObject.FileObject.WFPProtected && tempAsepObject.FileObject.FileSignerName.StartsWith("", StringComparison.OrdinalIgnoreCase) && !tempAsepObject.FileObject.FileName.ToLower().Contains(""))
								{
									tempAsepObject.FileObject.WFPProtected = true;
								}
								// Disabled Userinit and Sysinit entries are kept out of the list.
								if (!skip && (asep == ASEP.SHELL_WINLOGON_USERINIT_ASEP || asep == ASEP.SHELL_USERINIT_SYSINIT_ASEP) && tempAsepObject.State == ASEPObject.States.Disabled)
								{
									skip = true;
								}
								// When ShowWindowsStartups is not "True", every WFPProtected entry is
								// hidden, including ones that the previous step has just marked.
								if (!skip && !addunsigned && tempAsepObject.FileObject.WFPProtected)
								{
									skip = true;
								}
								if (skip)
								{
									continue;
								}

								// A fresh ScanObject is built only when a hash exists; otherwise
								// the existing ScanObject is kept and its risk is overwritten on
								// the next line.
								if (tempAsepObject.FileObject != null && tempAsepObject.FileObject.SHA256.Length > 0)
								{
									tempAsepObject.FileObject.ScanObject = new ScanObject(tempAsepObject.FileObject.SHA256);
								}
								// Risk starts as SAFE, so each detection step below runs only
								// while no earlier step has raised it. The ASEP-level check comes
								// first, then the file-level check, then the suspicious check.
								tempAsepObject.FileObject.ScanObject.Risk = ScanObject.Risks.SAFE;
								if (tempAsepObject.FileObject.ScanObject.Risk == ScanObject.Risks.SAFE)
								{
									string asepDetectionName = "";
									// On a match, isLocalDetection_ASEP writes the new risk
									// straight into ScanObject.Risk through the ref argument and
									// returns the detection name.
									if (LocalDetectionManager.isLocalDetection_ASEP(tempAsepObject, ref asepDetectionName, ref tempAsepObject.FileObject.ScanObject.Risk))
									{
										tempAsepObject.FileObject.ScanObject.DetectionName = asepDetectionName;
									}
								}
								if (tempAsepObject.FileObject.ScanObject.Risk == ScanObject.Risks.SAFE)
								{
									string fileDetectionName = "";
									if (LocalDetectionManager.isLocalDetection(tempAsepObject.FileObject, ref tempAsepObject.FileObject.ScanObject.Risk))
									{
										tempAsepObject.FileObject.ScanObject.DetectionName = fileDetectionName;
									}
								}
								if (tempAsepObject.FileObject.ScanObject.Risk == ScanObject.Risks.SAFE)
								{
									string suspiciousName = "";
									// A suspicious match is shown as UNVERIFIED_SIGNER with the
									// name returned by isSuspicious_ASEP.
									if (LocalDetectionManager.isSuspicious_ASEP(tempAsepObject, ref suspiciousName))
									{
										tempAsepObject.FileObject.ScanObject.Risk = ScanObject.Risks.UNVERIFIED_SIGNER;
										tempAsepObject.FileObject.ScanObject.DetectionName = suspiciousName;
									}
								}
								// Protected files always end up SAFE. Because && binds tighter
								// than ||, a whitelisted or system file is also reset to SAFE, and
								// a trusted file is reset only when it carries a risk.
								if (tempAsepObject.FileObject.ScanObject.Risk != ScanObject.Risks.SAFE && tempAsepObject.FileObject.WFPProtected)
								{
									tempAsepObject.FileObject.ScanObject.Risk = ScanObject.Risks.SAFE;
								}
								else if ((tempAsepObject.FileObject.ScanObject.Risk != ScanObject.Risks.SAFE && tempAsepObject.FileObject.IsTrusted) || tempAsepObject.FileObject.IsWhitelisted || tempAsepObject.FileObject.IsSystemFile)
								{
									tempAsepObject.FileObject.ScanObject.Risk = ScanObject.Risks.SAFE;
								}
								// An excluded file with a non-empty path is shown as SAFE rather
								// than flagged.
								if (tempAsepObject.FileObject.ScanObject.Risk != ScanObject.Risks.SAFE && tempAsepObject.FileObject.FilePath.Length > 0 && Exclusions.isExcluded(tempAsepObject.FileObject, true))
								{
									tempAsepObject.FileObject.ScanObject.Risk = ScanObject.Risks.SAFE;
								}
								list3.Add(tempAsepObject);
							}
							// Progress uses integer division and is clamped to 100. With 83 ASEPs,
							// after the first one asepindex is 2, giving 200/83 = 2 percent; after
							// the last it is 84, giving 8400/83 = 101, clamped to 100.
							if (!IsDisposed)
							{
								progressBar.Invoke((MethodInvoker)delegate
								{
									progressBar.Value = Math.Min(100, asepindex * 100 / ASEPs.Count);
								});
							}
							// Quarantined entries do not go through the filters or the detection
							// steps above. They are added only if their file still exists on disk,
							// with state Quarantined and a new FileObject and ScanObject.
							if (quarnatinedASEPObjects != null && quarnatinedASEPObjects.Count > 0 && quarnatinedASEPObjects.Find(x => x.ASEP == asep) != null)
							{
								foreach (ASEPObject quarantinedObject in quarnatinedASEPObjects.FindAll(x => x.ASEP == asep))
								{
									if (!File.Exists(quarantinedObject.FilePath))
									{
										continue;
									}
									quarantinedObject.State = ASEPObject.States.Quarantined;
									quarantinedObject.FileObject = new FileObject(quarantinedObject.FilePath);
									if (quarantinedObject.FileObject == null)
									{
										continue;
									}
									quarantinedObject.FileObject.ScanObject = new ScanObject(quarantinedObject.FileObject.SHA256);
									list3.Add(quarantinedObject);
								}
							}
							// Nothing, not even a heading, is added for an ASEP with no rows left.
							if (list3 != null && list3.Count > 0)
							{
								// asepindex has already been advanced here, so the loading picture
								// and label are shown only when one of the first nine ASEPs yields
								// rows. BeginInvoke does not wait, and any failure is ignored.
								if (asepindex <= 10)
								{
									try
									{
										if (!pictLoading.Visible)
										{
											pictLoading.BeginInvoke(new MethodInvoker(showLoadingPicture));
										}
										if (!lblLoading.Visible)
										{
											lblLoading.BeginInvoke(new MethodInvoker(showLoadingLabel));
										}
									}
									catch
									{
									}
								}
								// Headings carry the Tag "heading", while entry rows carry their
								// ASEPObject, so the two kinds can be told apart by Tag.
								ListViewItem gListViewItem = new ListViewItem();
								string ds = ASEP.getASEPDisplayName(asep);
								// Outside advanced mode, some ASEPs get their heading text from
								// LanguageManager, with ds passed along. Load and run-services
								// ASEPs, and any ASEP whose value starts with theirs, also get a
								// second localized part appended after a space.
								if (!Globals.isAdvancedMode())
								{
									if (asep == ASEP.SHELL_POLICY_EXPLORER_RUN_HKCU_ASEP)
									{
										ds = LanguageManager.GetString("", ds);
									}
									else if (asep == ASEP.SHELL_POLICY_SYSTEM_RUN_HKCU_ASEP)
									{
										ds = LanguageManager.GetString("", ds);
									}
									else if (asep == ASEP.SHELL_TYPE_UNDER_WIN32_WINDOWS_ASEP)
									{
										ds = LanguageManager.GetString("", ds);
									}
									else if (asep == ASEP.SHELL_TYPE_ACTIVE_SETUP_ASEP)
									{
										ds = LanguageManager.GetString("", ds);
									}
									else if (asep == ASEP.SHELL_WINLOGON_SHELL_ASEP)
									{
										ds = LanguageManager.GetString("", ds);
									}
									else if (asep == ASEP.SHELL_WINLOGON_USERINIT_ASEP)
									{
										ds = LanguageManager.GetString("", ds);
									}
									else if (asep == ASEP.SHELL_USERINIT_SYSINIT_ASEP)
									{
										ds = LanguageManager.GetString("", ds);
									}
									else if (asep == ASEP.SHELL_APPCL_PS1FILE_ASEP)
									{
										ds = LanguageManager.GetString("", ds);
									}
									else if (asep == ASEP.SHELL_TYPE_LOAD_ASEP)
									{
										ds = LanguageManager.GetString("", ds) + " " + LanguageManager.GetString("", "") + "";
									}
									else if (asep.StartsWith(ASEP.SHELL_TYPE_LOAD_ASEP))
									{
										ds = LanguageManager.GetString("", ds) + " " + LanguageManager.GetString("", "") + "";
									}
									else if (asep == ASEP.SHELL_TYPE_RUN_SERVICES_ASEP)
									{
										ds = LanguageManager.GetString("", ds) + " " + LanguageManager.GetString("", "") + "";
									}
									else if (asep.StartsWith(ASEP.SHELL_TYPE_RUN_SERVICES_ASEP))
									{
										ds = LanguageManager.GetString("", ds) + " " + LanguageManager.GetString("", "") + "";
									}
								}
								gListViewItem.Text = ds;
								gListViewItem.Tag = "heading";
								// Advanced mode shows the ASEP's path, passed through
								// MaxChars(100), as the heading tooltip.
								if (Globals.isAdvancedMode())
								{
									gListViewItem.ToolTipText = ASEP.getASEPPath(asep).MaxChars(100);
								}
								if (!IsDisposed)
								{
									listViewItems.Invoke((MethodInvoker)delegate
									{
										listViewItems.Items.Add(gListViewItem);
									});
								}
								// Rows under a heading are ordered by risk, highest first, then by
								// getSortKey.
								foreach (ASEPObject tempAsepObject2 in list3.OrderByDescending(x => x.FileObject.ScanObject.Risk).ThenBy(x => getSortKey(x)))
								{
									// A return here still runs the outer finally block, which
									// resets the flags and skips UI calls on the disposed control.
									if (IsDisposed)
									{
										return;
									}
									string tempAsepTag = "";
									// tempAsepTag collects the tooltip markup: the HTML-encoded
									// ASEP value, an optional publisher, and one div per known
									// file detail, followed by a status tag.
									tempAsepTag = tempAsepTag + "<ASEP>" + WebUtility.HtmlEncode(tempAsepObject2.ASEP) + "</ASEP>";
									// A new GUID gives every row its own image key, so icons of
									// different rows never replace each other in imageListIcons.
									Guid guid = Guid.NewGuid();
									string tempkey = guid.ToString();
									string tempTitle = tempAsepObject2.DisplayName;
									string tempPublisher = "";
									// For Userinit and Sysinit the title comes from Data1. If that
									// title is already in list (titles of earlier rows), CLSIDName
									// is appended to tell the rows apart. CLSIDName becomes the
									// publisher only when it is longer than 6 characters.
									if (tempAsepObject2.ASEP == ASEP.SHELL_USERINIT_SYSINIT_ASEP || tempAsepObject2.ASEP == ASEP.SHELL_WINLOGON_USERINIT_ASEP)
									{
										tempTitle = tempAsepObject2.Data1;
										if (list.Contains(tempTitle))
										{
											tempTitle = tempTitle + " " + tempAsepObject2.CLSIDName + "";
										}
										if (tempAsepObject2.CLSIDName.Length > 6)
										{
											tempPublisher = tempAsepObject2.CLSIDName;
										}
									}
									if (tempAsepObject2.ASEP.StartsWith(ASEP.SHELL_APPCL_NTCURRENTVERSION_ASEP))
									{
										tempTitle = ((tempAsepObject2.DisplayName.Length > 0) ? tempAsepObject2.DisplayName : "sign in detector");
									}
									string[] titleParts;
									// For these two ASEPs the title prefers the company name, then
									// the file description. When Data1 contains "regsvr32"
									// (case-insensitive), the final check overrides either choice
									// with Data1 trimmed plus ", " and the file name, e.g.
									// "regsvr32 /s x.dll, x.dll".
									if (tempAsepObject2.ASEP == ASEP.SHELL_TYPE_UNDER_WIN32_WINDOWS_ASEP || tempAsepObject2.ASEP == ASEP.SHELL_TYPE_ACTIVE_SETUP_ASEP)
									{
										if (tempAsepObject2.FileObject.CompanyName.Length > 0 && tempAsepObject2.Data1.ToLower().IndexOf("regsvr32") != -1)
										{
											titleParts = new string[6];
											titleParts[0] = tempAsepObject2.FileObject.CompanyName;
											titleParts[1] = " ";
											titleParts[2] = tempAsepObject2.Data1.Trim();
											titleParts[3] = ", ";
											titleParts[4] = tempAsepObject2.FileObject.FileName;
											titleParts[5] = "";
											tempTitle = string.Concat(titleParts);
										}
										else if (tempAsepObject2.FileObject.CompanyName.Length > 0 && tempAsepObject2.Data1.ToLower().IndexOf("regsvr32") == -1)
										{
											tempTitle = tempAsepObject2.FileObject.CompanyName;
										}
										else if (tempAsepObject2.FileObject.FileDescription.Length > 0 && tempAsepObject2.Data1.ToLower().IndexOf("regsvr32") != -1)
										{
											tempTitle = string.Concat(new string[] { tempAsepObject2.FileObject.FileDescription, " ", tempAsepObject2.Data1.Trim(), ", ", tempAsepObject2.FileObject.FileName, "" });
										}
										else if (tempAsepObject2.FileObject.FileDescription.Length > 0 && tempAsepObject2.Data1.ToLower().IndexOf("regsvr32") == -1)
										{
											tempTitle = tempAsepObject2.FileObject.FileDescription;
										}
										if (tempAsepObject2.Data1.ToLower().IndexOf("regsvr32") != -1)
										{
											tempTitle = tempAsepObject2.Data1.Trim() + ", " + tempAsepObject2.FileObject.FileName;
										}
									}
									else if (tempAsepObject2.DisplayName.Length > 0)
									{
										tempTitle = tempAsepObject2.DisplayName;
									}
									else if (tempAsepObject2.FileObject.CompanyName.Length > 0)
									{
										tempTitle = tempAsepObject2.FileObject.CompanyName + ((tempAsepObject2.FileObject.FilePublisher.Length > 0) ? (", " + tempAsepObject2.FileObject.FilePublisher) : "") + " " + tempAsepObject2.FileObject.FileName + "";
									}
									else if (tempAsepObject2.FileObject.FileDescription.Length > 0)
									{
										tempTitle = tempAsepObject2.FileObject.FileDescription + ((tempAsepObject2.FileObject.FilePublisher.Length > 0) ? (", " + tempAsepObject2.FileObject.FilePublisher) : "") + " " + tempAsepObject2.FileObject.FileName + "";
									}
									if (tempPublisher.Length > 0)
									{
										tempAsepTag = tempAsepTag + "<PUBLISHER>" + tempPublisher.MaxChars(100) + "</PUBLISHER>";
									}
									// Each detail row below is added only when its value is
									// non-empty; the file path row further down is always added.
									if (tempAsepObject2.DisplayName.Length > 0)
									{
										string text3 = tempAsepTag;
										string[] array = new string[8];
										array[0] = text3;
										array[1] = "<div><img src='[@RES:25,_icons,_NullIcon.png@]'/>";
										array[2] = ColorTable.HTMLFaceOnWhiteLight;
										array[3] = "<strong>";
										array[4] = LanguageManager.GetString("", "");
										array[5] = ":</b></font> ";
										array[6] = tempAsepObject2.DisplayName;
										array[7] = "</div>";
										tempAsepTag = string.Concat(array);
									}
									if (tempAsepObject2.FileObject.FilePublisher.Length > 0)
									{
										string text3 = tempAsepTag;
										string[] array = new string[8];
										array[0] = text3;
										array[1] = "<div><img src='[@RES:25,_icons,_NullIcon.png@]'/>";
										array[2] = ColorTable.HTMLFaceOnWhiteLight;
										array[3] = "<strong>";
										array[4] = LanguageManager.GetString("", "Publisher");
										array[5] = ":</b></font> ";
										array[6] = tempAsepObject2.FileObject.FilePublisher;
										array[7] = "</div>";
										tempAsepTag = string.Concat(array);
									}
									if (tempAsepObject2.FileObject.CompanyName.Length > 0)
									{
										string text3 = tempAsepTag;
										string[] array = new string[8];
										array[0] = text3;
										array[1] = "<div><img src='[@RES:25,_icons,_NullIcon.png@]'/>";
										array[2] = ColorTable.HTMLFaceOnWhiteLight;
										array[3] = "<strong>";
										array[4] = LanguageManager.GetString("", "Company");
										array[5] = ":</b></font> ";
										array[6] = tempAsepObject2.FileObject.CompanyName;
										array[7] = "</div>";
										tempAsepTag = string.Concat(array);
									}
									if (tempAsepObject2.FileObject.FileDescription.Length > 0)
									{
										string text3 = tempAsepTag;
										string[] array = new string[8];
										array[0] = text3;
										array[1] = "<div><img src='[@RES:25,_icons,_NullIcon.png@]'/>";
										array[2] = ColorTable.HTMLFaceOnWhiteLight;
										array[3] = "<strong>";
										array[4] = LanguageManager.GetString("", "");
										array[5] = ":</b></font> ";
										array[6] = tempAsepObject2.FileObject.FileDescription;
										array[7] = "</div>";
										tempAsepTag = string.Concat(array);
									}
									string text4 = tempAsepTag;
									string[] array2 = new string[8];
									array2[0] = text4;
									array2[1] = "<div><img src='[@RES:25,_icons,_NullIcon.png@]'/>";
									array2[2] = ColorTable.HTMLFaceOnWhiteLight;
									array2[3] = "<strong>";
									array2[4] = LanguageManager.GetString("", "File Path");
									array2[5] = ":</b></font> ";
									// Shows the path as returned by
									// ASEPQuarantine.GetOriginalFileLocation rather than FilePath
									// directly.
									array2[6] = ASEPQuarantine.GetOriginalFileLocation(tempAsepObject2.FilePath);
									array2[7] = "</div>";
									tempAsepTag = string.Concat(array2);
									// Only the first matching case adds a status: quarantined or
									// disabled, then WFPProtected, then the risk levels from
									// malware down to unverified signer. A SAFE, unprotected, live
									// row gets no NSTATUS at all.
									if (tempAsepObject2.State == ASEPObject.States.Quarantined || tempAsepObject2.State == ASEPObject.States.Disabled)
									{
										tempAsepTag += "<NSTATUS>" + LanguageManager.GetString("", "") + "</NSTATUS>";
									}
									else if (tempAsepObject2.FileObject.WFPProtected)
									{
										tempAsepTag += "<NSTATUS>" + LanguageManager.GetString("", "🔒") + "</NSTATUS>";
									}
									else if (tempAsepObject2.FileObject.ScanObject.Risk == ScanObject.Risks.UNSAFE_MALWARE)
									{
										tempAsepTag += "<NSTATUS>" + LanguageManager.GetString("", "&#xD83D;&#xDEA8;") + "</NSTATUS>";
									}
									else if (tempAsepObject2.FileObject.ScanObject.Risk == ScanObject.Risks.UNSAFE_SUSPICIOUS)
									{
										tempAsepTag += "<NSTATUS>" + LanguageManager.GetString("", "&#x1F7E5;") + "</NSTATUS>";
									}
									else if (tempAsepObject2.FileObject.ScanObject.Risk == ScanObject.Risks.POTENTIAL_UNSAFE)
									{
										tempAsepTag += "<NSTATUS>" + LanguageManager.GetString("", "&#x1F7E5;") + "</NSTATUS>";
									}
									else if (tempAsepObject2.FileObject.ScanObject.Risk == ScanObject.Risks.UNVERIFIED_SIGNER)
									{
										tempAsepTag += "<NSTATUS>" + LanguageManager.GetString("", "&#x1F7E7;") + "</NSTATUS>";
									}
									// The signer is appended to the title after the tooltip is
									// built, so it appears in the row text and in list but not in
									// the tooltip.
									if (tempAsepObject2.FileObject.FileSignerName.Length > 0)
									{
										tempTitle = tempTitle + " " + tempAsepObject2.FileObject.FileSignerName + "";
									}
									// num counts every row added, risky or not, and is reported in
									// the event log once the loop ends.
									num++;
									list.Add(tempTitle);
									// Protected files get the "protected" image. Quarantined or
									// disabled files get their own icon in grayscale at 0.6
									// opacity, and all others get the file's associated icon. If
									// extraction fails, the error is swallowed and the row is
									// still added with a key that has no image.
									try
									{
										if (tempAsepObject2.FileObject.WFPProtected)
										{
											this.imageListIcons.Images.Add(tempkey, getImage("protected"));
										}
										else if (tempAsepObject2.State == ASEPObject.States.Quarantined || tempAsepObject2.State == ASEPObject.States.Disabled)
										{
											this.imageListIcons.Images.Add(tempkey, ImageProcessor.ChangeOpacity(ImageProcessor.ConvertToGrayScale(Icon.ExtractAssociatedIcon(tempAsepObject2.FileObject.FilePath).ToBitmap()), 0.6f));
										}
										else
										{
											this.imageListIcons.Images.Add(tempkey, Icon.ExtractAssociatedIcon(tempAsepObject2.FileObject.FilePath).ToBitmap());
										}
									}
									catch
									{
									}
									// Only live rows whose risk is not SAFE go to the risk group.
									// The "Risk Status" heading is added once, before the first
									// such row, because countdetections is still 0 at that point.
									if (tempAsepObject2.FileObject.ScanObject.Risk != ScanObject.Risks.SAFE && tempAsepObject2.State == ASEPObject.States.Live)
									{
										if (countdetections == 0)
										{
											ListViewItem rgListViewItem = new ListViewItem();
											rgListViewItem.Text = LanguageManager.GetString("", "Risk Status<RSTATUS></RSTATUS>");
											rgListViewItem.Tag = "heading";
											if (!IsDisposed)
											{
												listViewItems.Invoke((MethodInvoker)delegate
												{
													listViewItems.Items.Add(rgListViewItem);
												});
											}
										}
										ListViewItem rListViewItem = new ListViewItem(listViewItems.Groups[""]);
										rListViewItem.ImageKey = tempkey;
										rListViewItem.BackColor = ColorTable.ColorFaceOnWhiteDefault;
										rListViewItem.UseItemStyleForSubItems = true;
										rListViewItem.Text = tempTitle;
										rListViewItem.SubItems.Add(tempAsepObject2.FileObject.FileName);
										rListViewItem.SubItems.Add(tempAsepObject2.FileObject.ScanObject.Risk.ToString());
										rListViewItem.ToolTipText = tempAsepTag;
										rListViewItem.Tag = tempAsepObject2;
										// Risky rows are preselected.
										rListViewItem.Selected = true;
										if (tempAsepObject2.State == ASEPObject.States.Quarantined || tempAsepObject2.State == ASEPObject.States.Disabled)
										{
											rListViewItem.BackColor = ColorTable.ColorFaceOnWhiteDisabled;
										}
										else
										{
											// Counts live detections; cmdRemove is enabled in the
											// finally block only when this is above zero.
											countdetections++;
										}
										if (!IsDisposed)
										{
											listViewItems.Invoke((MethodInvoker)delegate
											{
												listViewItems.Items.Add(rListViewItem);
											});
										}
									}
									else
									{
										// All other rows go to the group keyed by text2 for this
										// ASEP.
										ListViewItem oListViewItem = new ListViewItem(listViewItems.Groups[text2]);
										oListViewItem.ImageKey = tempkey;
										oListViewItem.BackColor = ColorTable.ColorFaceOnWhiteDefault;
										oListViewItem.UseItemStyleForSubItems = true;
										oListViewItem.Text = tempTitle;
										oListViewItem.SubItems.Add(tempAsepObject2.FileObject.FileName);
										oListViewItem.SubItems.Add(tempAsepObject2.FileObject.ScanObject.Risk.ToString());
										oListViewItem.ToolTipText = tempAsepTag;
										oListViewItem.Tag = tempAsepObject2;
										oListViewItem.Selected = false;
										if (tempAsepObject2.State == ASEPObject.States.Quarantined || tempAsepObject2.State == ASEPObject.States.Disabled)
										{
											oListViewItem.BackColor = ColorTable.ColorFaceOnWhiteDisabled;
										}
										if (!IsDisposed)
										{
											listViewItems.Invoke((MethodInvoker)delegate
											{
												listViewItems.Items.Add(oListViewItem);
											});
										}
									}
								}
							}
							if (!IsDisposed)
							{
								progressBar.Invoke((MethodInvoker)delegate
								{
									progressBar.Value = Math.Min(100, asepindex * 100 / ASEPs.Count);
								});
							}
						}
						catch (Exception ex)
						{
							LogManager.logError("rsUI", "ctlFeature_Startups", "reloadItems", "ASEPsAnalyze() - Error analyzing ASEP items. ", ex);
						}
					}
					if (!IsDisposed)
					{
						listViewItems.Invoke((MethodInvoker)delegate
						{
							// Scrolls back to the first row once all ASEPs are done.
							listViewItems.EnsureVisible(0);
						});
					}
					if (!IsDisposed)
					{
						lblProgress.Invoke((MethodInvoker)delegate
						{
							lblProgress.Text = "";
						});
					}
					SetProgress(100);
					// Records the number of displayed startup rows, num, for this session and
					// device.
					EventLogManager.addQueuedEventLog(new EventLog("Startup Status", "", "", "Startup Items", "", 0, num, 0, 0, 0, 0, 0, Globals.gSESSIONID, Globals.gDEVICEID));
					this.didload = true;
					this.loading = false;
				}
				catch (Exception ex)
				{
					LogManager.logError("rsUI", "ctlFeature_Startups", "reloadItems", "", ex);
				}
			}
			finally
			{
				// Runs on success, on error and on the early return. It hides the loading picture,
				// label, progress bar and progress text, re-enables the Show Windows toggle and
				// refreshes the view.
				if (!IsDisposed)
				{
					pictLoading.Invoke(new MethodInvoker(hideLoadingPicture));
				}
				if (!IsDisposed)
				{
					pictLoading.Invoke(new MethodInvoker(hideLoadingLabel));
				}
				if (!IsDisposed)
				{
					progressBar.Invoke(new MethodInvoker(hideProgressBar));
				}
				if (!IsDisposed)
				{
					lblProgress.Invoke(new MethodInvoker(hideProgressLabel));
				}
				if (!IsDisposed)
				{
					toggleShowWindows.Invoke(new MethodInvoker(enableShowWindowsToggle));
				}
				if (!IsDisposed)
				{
					this.Invoke(new MethodInvoker(updateView));
				}
				if (!IsDisposed)
				{
					cmdRemove.Invoke((MethodInvoker)delegate
					{
						cmdRemove.Enabled = countdetections > 0;
					});
				}
				// Set again here so that a failed or interrupted reload also counts as loaded and
				// no longer loading.
				this.didload = true;
				this.loading = false;
			}
		}
	}
}
