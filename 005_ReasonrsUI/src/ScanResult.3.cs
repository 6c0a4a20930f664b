/*
 * Handles the click actions for one scan detection row in the results UI. Depending on the object
 * type, it opens VirusTotal lookup pages or a Google search for the detected item. In the Explorer
 * actions, a Yes answer adds an exclusion for the item, launches explorer.exe with a /select
 * argument, removes this row from the results list and queues an INFO event log entry. Every
 * action reads the shared scanDetectionObject field and catches its own exceptions, logging them
 * through LogManager.logError with a per-method code so nothing propagates to the UI. getSummary
 * caches its computed text in the summary field.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Reason;
using Reason.rsUI;
using Reason.rsUI.Properties;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using static Reason.rsEngine.Exclusions;
using static Reason.rsEngine.ScanManager;

namespace Reason.rsUI
{
	internal partial class ScanResult : UserControl
	{
		// Methods
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void QuarantineFileClickEvent()
		{
			try
			{
				// Only file and directory detections build a link; other object types do nothing.
				// Both branches use the same URL, with DetectionObjectPath as the lookup key.
				if (this.scanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.fileObject)
				{
					ScanResult.StartProcess("", "https://www.virustotal.com/#/file/" + this.scanDetectionObject.DetectionObjectPath + "/detection", ProcessWindowStyle.Normal);
				}
				else if (this.scanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.directoryObject)
				{
					ScanResult.StartProcess("", "https://www.virustotal.com/#/file/" + this.scanDetectionObject.DetectionObjectPath + "/detection", ProcessWindowStyle.Normal);
				}
			}
			catch (Exception ex)
			{
				// Errors are logged with code QE35 and swallowed, so the click handler never
				// throws into the UI.
				LogManager.logError("ScanResult", "QuarantineFileClickEvent", "QE35", "ERROR_THROWN", ex);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void viewFileOnVirusTotalClickEvent(string sha1)
		{
			try
			{
				ScanResult.StartProcess("", "https://www.virustotal.com/#/file/" + sha1 + "/detection", ProcessWindowStyle.Normal);
			}
			catch (Exception ex)
			{
				LogManager.logError("ScanResult", "viewFileOnVirusTotalClickEvent", "FF945", "ERROR_THROWN", ex);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void viewProgramOnVirusTotalClickEvent(string sha1)
		{
			try
			{
				// Same URL shape as viewFileOnVirusTotalClickEvent; only the log code differs.
				ScanResult.StartProcess("", "https://www.virustotal.com/#/file/" + sha1 + "/detection", ProcessWindowStyle.Normal);
			}
			catch (Exception ex)
			{
				LogManager.logError("ScanResult", "viewProgramOnVirusTotalClickEvent", "BE678", "ERROR_THROWN", ex);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void ViewFileInExplorerClickEvent()
		{
			try
			{
				// The prompt text is a prefix resource, then the path, then a suffix resource.
				// Only an explicit Yes proceeds; No leaves the row, exclusions and logs untouched.
				if (MessageBox.Show(this.ParentForm, Resources.ScanResult_MessageBox_FileViewInExplorer + this.scanDetectionObject.DetectionObjectPath + Resources.ScanResult_MessageBox_AllowFileViewInExplorerPrompt_Post, Resources.ScanResult_MessageBox_AllowFileViewInExplorerPrompt, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3) == DialogResult.Yes)
				{
					// The exclusion is added before Explorer is launched and before the row is
					// removed.
					addExclusion(new Exclusion(this.scanDetectionObject.ObjectType, this.scanDetectionObject.DetectionObjectPath));
					// The path is wrapped in double quotes so a path with spaces stays one
					// argument after the /select, switch.
					ProcessesUtils.executeProcess("explorer.exe", "/select,\"" + this.scanDetectionObject.DetectionObjectPath + "\"", ProcessWindowStyle.Normal);
					// These casts require this control to sit in a ScanResultsSection whose
					// grandparent is ScanResults. Any other hierarchy throws, and the catch below
					// logs it after the exclusion and Explorer launch have already happened.
					ScanResultsSection scanResultsSection = (ScanResultsSection)this.Parent;
					ScanResults scanResults = (ScanResults)scanResultsSection.Parent.Parent;
					// The row is removed by the detection's id.
					scanResults.removeAt(this.scanDetectionObject.id, false);
					Reason.rsUtils.EventLogManager.addQueuedEventLog(new Reason.rsUtils.EventLogManager.EventLog("INFO", this.scanDetectionObject.DetectionObjectPath, Resources.EventLog_FileViewInExplorer, "", 0, 0, 0, 0, 0, 0, 0, ""));
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("ScanResult", "ViewFileInExplorerClickEvent", "VFXE234", "ERROR_THROWN", ex);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void ViewFolderInExplorerClickEvent()
		{
			try
			{
				// This inner try keeps a failure in the prompt or exclusion step from skipping the
				// lookup code below.
				try
				{
					// Button2 is No on a YesNo box, so pressing Enter declines.
					if (MessageBox.Show(this.ParentForm, Resources.ScanResult_MessageBox_FileViewInExplorer + this.scanDetectionObject.DetectionObjectPath + Resources.ScanResult_MessageBox_AllowFileViewInExplorerPrompt_Post, Resources.ScanResult_FolderViewInExplorerAllowPrompt, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						addExclusion(new Exclusion(this.scanDetectionObject.ObjectType, this.scanDetectionObject.DetectionObjectPath));
						ProcessesUtils.executeProcess("explorer.exe", "/select,\"" + this.scanDetectionObject.DetectionObjectPath + "\"", ProcessWindowStyle.Normal);
						ScanResultsSection scanResultsSection = (ScanResultsSection)this.Parent;
						ScanResults scanResults = (ScanResults)scanResultsSection.Parent.Parent;
						scanResults.removeAt(this.scanDetectionObject.id, false);
						Reason.rsUtils.EventLogManager.addQueuedEventLog(new Reason.rsUtils.EventLogManager.EventLog("INFO", this.scanDetectionObject.DetectionObjectPath, Resources.EventLog_FolderViewInExplorer, "", 0, 0, 0, 0, 0, 0, 0, ""));
					}
				}
				catch (Exception ex)
				{
					LogManager.logError("ScanResult", "ViewFolderInExplorerClickEvent", "VFXE234", "ERROR_THROWN", ex);
				}
				// This runs whatever the answer above was. Files and programs open a VirusTotal
				// information page, directories open nothing, and registry keys, registry values
				// and services open a Google search for the quoted path.
				if (this.scanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.fileObject)
				{
					// Files pass their SHA1 property through Common.GetFileSHA1, while programs
					// pass their UninstallFilePath instead.
					ScanResult.OpenURL("https://www.virustotal.com/#/file/" + Common.GetFileSHA1(((FileObject)this.scanDetectionObject.DetectionObject).SHA1) + "/information", true);
				}
				else if (this.scanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.programObject)
				{
					ScanResult.OpenURL("https://www.virustotal.com/#/file/" + Common.GetFileSHA1(((Reason.rsEngine.ProgramsManager.Program)this.scanDetectionObject.DetectionObject).UninstallFilePath) + "/information", true);
				}
				else if (this.scanDetectionObject.ObjectType != ScanDetectionObject.ObjectTypes.directoryObject)
				{
					if (this.scanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.registryKeyObject)
					{
						ScanResult.OpenURL("http://www.google.com/search?q=\"" + this.scanDetectionObject.DetectionObjectPath + "\"", true);
					}
					else if (this.scanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.registryValueObject)
					{
						ScanResult.OpenURL("http://www.google.com/search?q=\"" + this.scanDetectionObject.DetectionObjectPath + "\"", true);
					}
					else if (this.scanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.serviceObject)
					{
						ScanResult.OpenURL("http://www.google.com/search?q=\"" + this.scanDetectionObject.DetectionObjectPath + "\"", true);
					}
				}
			}
			catch (Exception ex)
			{
				// The outer catch logs failures in the lookup step, such as a DetectionObject that
				// doesn't match the cast for its ObjectType.
				LogManager.logError("ScanResult", "ViewFolderInExplorerClickEvent", "VF234", "ERROR_THROWN", ex);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void viewProgramInExplorerClickEvent()
		{
			try
			{
				// DetectionObject is cast to FileObject; for any other object type the cast throws
				// and is logged as VPF5430.
				ScanResult.OpenURL(ScanResult.getFileHashURL(((FileObject)this.scanDetectionObject.DetectionObject).SHA1), true);
			}
			catch (Exception ex)
			{
				LogManager.logError("ScanResult", "viewProgramInExplorerClickEvent", "VPF5430", "ERROR_THROWN", ex);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void populateSummary()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal string getSummary(FileObject file, ScanDetectionObject dObject)
		{
			try
			{
				// A non-empty cached summary is returned at once. If summary is null, Length
				// throws, the catch logs GS382 and null is returned.
				if (this.summary.Length > 0)
				{
					return this.summary;
				}
				// A null file leaves summary unchanged, so the empty text is returned and the
				// summary is recomputed on the next call.
				if (file != null)
				{
					this.summary = Common.getSummary(file, this.ASEPs, dObject);
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("ScanResult", "getSummary", "GS382", "ERROR_THROWN", ex);
			}
			return this.summary;
		}

		/// <summary>
		/// Sets a white 608x75 control with font-based scaling from a 6x13 base. Layout is
		/// suspended while the properties are set.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.Padding = new Padding(0);
			this.Name = "ScanResult";
			this.Size = new Size(608, 75);
			this.ResumeLayout(false);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void refreshResult()
		{
			// Refresh invalidates the control and repaints it immediately.
			this.Refresh();
		}
	}
}
