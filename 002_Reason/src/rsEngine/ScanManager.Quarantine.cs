using System;
using System.Collections.Generic;
using System.IO;

namespace Reason.rsEngine
{
    internal static partial class ScanManager
    {
        internal partial class Quarantine
        {
            /// <summary>The steps and outcomes a quarantine run reports; the screens of several versions name some twice.</summary>
            public enum QuarantineDetails
            {
                Quarantining, Quarantined, Success = Quarantined, Removing, Partial, Failed, Error, ErrorAccessDenied, ErrorClientProtected,
                ErrorScanObjectDeleted, ErrorNotSupported, CreatingRestorePoint, Rebooting, Complete, ALLCOMPLETE = Complete
            }

            /// <summary>A step of the run: detectionObject is the ScanDetectionObject it concerns (null for the whole run),
            /// responsePayload a text (the path, or the error).</summary>
            internal delegate void QuarantineDetailEventHandler(QuarantineDetails quarantineDetail, object detectionObject, object responsePayload);
            internal delegate void QuarantineObjectCompleteEventHandler(object detectionObject, object message, bool rebootRequired, bool isSafeModeRequired);

            internal static event QuarantineDetailEventHandler QuarantineDetailEvent;
            internal static event QuarantineObjectCompleteEventHandler QuarantineObjectCompleteEvent;

            internal static QuarantineResults quarantineObject(ScanDetectionObject scanDetectionObject, bool forceInternal)
            {
                return quarantineObjects(new List<ScanDetectionObject> { scanDetectionObject }, forceInternal);
            }

            /// <summary>Moves one object into the engine's quarantine. A file in use is put on the reboot watch and
            /// removed after a restart; a file gone, or one the user may not move, fails.</summary>
            private static void quarantineInternal(ScanDetectionObject o, QuarantineResults results)
            {
                QuarantineDetailEvent?.Invoke(QuarantineDetails.Quarantining, o, o.DetectionObjectPath);
                QuarantineDetails outcome = QuarantineDetails.Quarantined;
                string message = "";
                bool reboot = false;
                try
                {
                    if (!File.Exists(o.DetectionObjectPath)) outcome = QuarantineDetails.ErrorScanObjectDeleted;
                    else rsEngine.Quarantine.moveIn(o.DetectionObjectPath, o.DetectionName);
                }
                catch (UnauthorizedAccessException ex) { outcome = QuarantineDetails.ErrorAccessDenied; message = ex.Message; }
                catch (IOException ex) when (File.Exists(o.DetectionObjectPath))
                {
                    rsEngine.Quarantine.addRebootWatch(o.DetectionObjectPath);
                    results.RebootRequired = reboot = true;
                    outcome = QuarantineDetails.Removing;
                    message = ex.Message;
                }
                catch (Exception ex) { outcome = QuarantineDetails.Error; message = ex.Message; }
                if (message.Length > 0) LogManager.logError("ScanManager.Quarantine", "quarantineObject", Manager.Product, o.DetectionObjectPath + " | " + message, null);
                (outcome == QuarantineDetails.Quarantined ? results.Quarantined : results.Failed).Add(o);
                QuarantineDetailEvent?.Invoke(outcome, o, message);
                QuarantineObjectCompleteEvent?.Invoke(o, message, reboot, false);
            }
        }
    }
}
