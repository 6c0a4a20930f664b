using System.Collections.Generic;
using Reason.rsEngine;
using static Reason.rsEngine.ScanManager;

namespace Reason.rsUI.RescueMissions
{
    /// <summary>A job a result row's link starts on its detections: "exclude" adds them to the exclusions,
    /// "quarantine" quarantines them.</summary>
    internal class Job_Wizzard
    {
        private readonly string job;

        internal Job_Wizzard(string job) { this.job = job; }

        internal void Run(List<ScanDetectionObject> detections)
        {
            if (job == "exclude")
                foreach (ScanDetectionObject detection in detections) Exclusions.addExclusion(new Exclusions.Exclusion(detection.ObjectType, detection.DetectionObjectPath));
            else if (job == "quarantine")
                ScanManager.Quarantine.quarantineObjects(detections, false);
            else
                LogManager.logError("rsUI", "Job_Wizzard", "Run", "unknown job: " + job, null);
        }
    }
}
