/*
 * Builds the scan result display and keeps it updated. LoadResults groups scanResults' detections
 * by distinct risk, loads ASEP objects when any detection is a file detection, and creates one
 * ScanResultsSection per risk that has visible detections. It reports progress through LoadEvent
 * and runs all control work through Invoke on the owning thread. SetDetectionHandled and
 * RemoveDetection later find the first section in panelScanResults holding a named detection and
 * update it. Errors are logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Reason.rsEngine;
using static Reason.rsEngine.ScanManager;
using static Reason.rsEngine.ScanObject;
using Reason.rsUI.Features;

namespace Reason.rsUI
{
	// This user control is used to display the results from a completed scan.
	internal partial class ScanResults : UserControl
	{
		internal void LoadResults()
		{
			try
			{
				int total = scanResults.ScanDetectionObjects.Count;
				int current = 0;
				List<Risks> risks = new List<Risks>();
				// The delegate is created only on first use and reused on later calls.
				if (mx == null)
				{
					mx = new Func<ScanDetectionObject, Risks>(GetDetectionRisk);
				}
				// Collects each risk value once, in the order the detections sort by
				// GetDetectionRisk, descending, so sections are added in that order.
				foreach (ScanDetectionObject detection in scanResults.ScanDetectionObjects.OrderByDescending(mx))
				{
					if (risks.Contains(detection.Risk))
					{
						continue;
					}
					risks.Add(detection.Risk);
				}

				// Stays null when there are no detections, no file detection, or the lookup
				// throws; sections receive it either way.
				List<ASEPObject> asepObjects = null;
				try
				{
					if (total > 0)
					{
						if (my == null)
						{
							my = new Predicate<ScanDetectionObject>(IsFileDetection);
						}
						if (scanResults.ScanDetectionObjects.Find(my) != null)
						{
							// Progress is reported as 20 before the ASEP lookup and 40 after it.
							if (LoadEvent != null)
							{
								LoadEvent(20, "");
							}
							List<string> asepNames = new List<string>
							{
								Strings.Get(1428), Strings.Get(1444), Strings.Get(1476), Strings.Get(1504),
								Strings.Get(1544), Strings.Get(1566), Strings.Get(1600), Strings.Get(1624),
								Strings.Get(1640), Strings.Get(1676), Strings.Get(1706), Strings.Get(1744),
								Strings.Get(1776), Strings.Get(1820), Strings.Get(1850), Strings.Get(1898),
								Strings.Get(1940), Strings.Get(1960), Strings.Get(1978), Strings.Get(2010),
								Strings.Get(2058), Strings.Get(2080), Strings.Get(2122), Strings.Get(2166),
								Strings.Get(2206), Strings.Get(2262), Strings.Get(2326), Strings.Get(2394),
								Strings.Get(2468), Strings.Get(2540), Strings.Get(2596), Strings.Get(2660),
								Strings.Get(2728), Strings.Get(2802), Strings.Get(2874), Strings.Get(2954),
								Strings.Get(2990), Strings.Get(177134)
							};
							ASEPs.getASEPMatchingResourceObjects("", asepNames, ref asepObjects);
							if (LoadEvent != null)
							{
								LoadEvent(40, "");
							}
						}
					}
				}
				catch (Exception ex)
				{
					LogManager.logError(Strings.Get(874), Strings.Get(92924), Strings.Get(8018), Strings.Get(934), ex);
				}

				int sectionIndex = 0;
				foreach (Risks risk in risks)
				{
					RiskScope riskScope = new RiskScope();
					riskScope.risk = risk;
					// An InvalidOperationException ends this risk silently; any other exception is
					// logged and the loop moves on to the next risk.
					try
					{
						if (Disposing)
						{
							break;
						}
						List<ScanDetectionObject> detections = new List<ScanDetectionObject>();
						foreach (ScanDetectionObject detection in scanResults.ScanDetectionObjects.Where(new Func<ScanDetectionObject, bool>(riskScope.MatchesRisk)))
						{
							// current counts across all risks, so it reaches total only at the
							// very last detection.
							current++;
							int progress = 0;
							if (total > 0 && current > 0)
							{
								// Clamped to at least 40 to follow the ASEP stage: with total 10,
								// current 3 gives 29.7, rounded to 30, raised to 40; current 10
								// gives 99.
								progress = Math.Max(Convert.ToInt32((float)current / (float)total * 99f), 40);
							}
							if (LoadEvent != null)
							{
								LoadEvent(progress, detection.DetectionName);
							}
							// Detections that IsUnhandled rejects are dropped unless showHandled
							// is set.
							bool visible = IsUnhandled(detection, true);
							if (showHandled || visible)
							{
								detections.Add(detection);
							}
						}

						if (detections.Count > 0)
						{
							SectionScope sectionScope = new SectionScope();
							sectionScope.riskScope = riskScope;
							sectionScope.owner = this;
							// The last argument is true only when this section's index equals
							// risks.Count - 1. sectionIndex grows only when a section is built, so
							// the flag is never true if any risk produced no section.
							sectionScope.oScanResultsSection = new ScanResultsSection(riskScope.risk, detections, asepObjects, sectionIndex++ == risks.Count - 1);
							// RemoveDetection later looks the section up by this name.
							sectionScope.oScanResultsSection.Name = riskScope.risk.ToString();
							if (!Disposing)
							{
								// Invoke runs ShowSection on the panel's thread and waits for it
								// to finish.
								panelScanResults.Invoke(new MethodInvoker(sectionScope.ShowSection));
							}
						}
					}
					catch (InvalidOperationException)
					{
					}
					catch (Exception ex)
					{
						LogManager.logError(Strings.Get(874), Strings.Get(92924), Strings.Get(8018), Strings.Get(177176), ex);
					}
				}

				// The layout is completed first, then loading, then the layout is refreshed and
				// the display completed.
				if (!Disposing)
				{
					panelScanResults.Invoke(new MethodInvoker(CompletePanelLayout));
				}
				try
				{
					Invoke(new MethodInvoker(CompleteLoading));
				}
				catch (Exception ex)
				{
					LogManager.logError(Strings.Get(874), Strings.Get(92924), Strings.Get(8018), Strings.Get(104342), ex);
				}
				if (!Disposing)
				{
					panelScanResults.Invoke(new MethodInvoker(RefreshPanelLayout));
				}
				if (!Disposing)
				{
					Invoke(new MethodInvoker(CompleteDisplay));
				}
			}
			catch (InvalidOperationException)
			{
			}
			catch (Exception ex)
			{
				LogManager.logError(Strings.Get(874), Strings.Get(92924), Strings.Get(8018), Strings.Get(1346), ex);
			}
		}

		internal void SetDetectionHandled(string detectionName, bool handled)
		{
			try
			{
				// Only the first section that contains the name is updated.
				foreach (Control control in panelScanResults.Controls)
				{
					if (!(control is ScanResultsSection))
					{
						continue;
					}
					ScanResultsSection section = (ScanResultsSection)control;
					if (!section.ContainsDetection(detectionName))
					{
						continue;
					}
					section.SetDetectionHandled(detectionName, handled);
					break;
				}
			}
			catch (Exception ex)
			{
				LogManager.logError(Strings.Get(874), Strings.Get(92924), Strings.Get(29638), Strings.Get(1346), ex);
			}
		}

		internal void RemoveDetection(string detectionName, bool notify)
		{
			try
			{
				// An empty value means no section was left without detections.
				string emptySectionName = "";
				foreach (Control control in panelScanResults.Controls)
				{
					if (!(control is ScanResultsSection))
					{
						continue;
					}
					ScanResultsSection section = (ScanResultsSection)control;
					if (!section.ContainsDetection(detectionName))
					{
						continue;
					}
					section.RemoveDetection(detectionName);
					section.RefreshLayout();
					if (!section.HasDetections)
					{
						emptySectionName = control.Name;
					}
					break;
				}

				// The emptied section is disposed after the loop and found by the name given to it
				// in LoadResults; the summary is then updated.
				if (emptySectionName.Length > 0)
				{
					((ScanResultsSection)panelScanResults.Controls[emptySectionName]).Dispose();
					UpdateSummary();
				}

				// The notification is shown only when notify is set, no detections remain, and the
				// grandparent control is a ctlFeature_Scan_Results.
				if (notify && GetDetectionCount() == 0 && Parent.Parent is ctlFeature_Scan_Results)
				{
					((ctlFeature_Scan_Results)Parent.Parent).ShowNotification(Strings.Get(35108), Strings.Get(71372), Strings.Get(177204), 200);
				}
			}
			catch (Exception ex)
			{
				LogManager.logError(Strings.Get(874), Strings.Get(92924), Strings.Get(29698), Strings.Get(1346), ex);
			}
		}
	}
}
