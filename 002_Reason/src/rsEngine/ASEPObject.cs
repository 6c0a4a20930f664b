using System;
using System.Collections.Generic;
using System.Linq;
using Reason.rsEngine.Utilities;

namespace Reason.rsEngine
{
    /// <summary>
    /// One auto-start entry point (ASEP): what starts (FilePath, Data1: the command or data as stored),
    /// from which location (ASEP) and where exactly (Data2: the registry key, folder or task; Data3: the value
    /// or file name).
    /// </summary>
    public partial class ASEPObject
    {
        public enum States { Live, Disabled, Quarantined, Removed, Deleted, Restored, Detected, Done, Undone, Intermittent, NoFile }

        public string ASEP = "";
        public string FilePath = "";
        public string DisplayName = "";
        public string Data1 = "";
        public string Data2 = "";
        public string Data3 = "";
        public string CLSID = "";
        public string CLSIDName = "";
        public string QuarantineGUID = "";
        public States State = States.Live;
        public FileObject FileObject;
        /// <summary>The service an entry of the services location starts.</summary>
        public List<ResourceObjectService> ResourceObjectServices = new List<ResourceObjectService>();

        /// <summary>The risk found for the entry's file; None before it was rated.</summary>
        public ScanObject.Risks Risk { get { return FileObject?.ScanObject?.Risk ?? default(ScanObject.Risks); } set { if (FileObject?.ScanObject != null) FileObject.ScanObject.Risk = value; } }

        /// <summary>One line: the location's name, the entry's name and what it starts.</summary>
        public string GetDescription()
        {
            return Reason.rsEngine.ASEP.getASEPDisplayName(ASEP) + ": " + (DisplayName.Length > 0 ? DisplayName + " = " : "") + (Data1.Length > 0 ? Data1 : FilePath);
        }
    }

    /// <summary>A Windows service as its registry key describes it.</summary>
    public class ResourceObjectService
    {
        public string ServiceName = "";
        public ServiceUtils.ServiceStartupModes StartMode = ServiceUtils.ServiceStartupModes.Manual;
    }

    /// <summary>The auto-start entries of the ASEP locations, read when asked for.</summary>
    internal static partial class ASEPs
    {
        /// <summary>
        /// Adds to asepObjects (created when null) the entries of the locations, only those of the file when
        /// filePath is given, and returns the list.
        /// </summary>
        internal static List<ASEPObject> getASEPMatchingResourceObjects(string filePath, IEnumerable<string> resourceTypes, ref List<ASEPObject> asepObjects)
        {
            asepObjects = asepObjects ?? new List<ASEPObject>();
            foreach (string resourceType in resourceTypes)
                asepObjects.AddRange(ASEPReader.read(resourceType).Where(a => filePath.Length == 0 || string.Equals(a.FilePath, filePath, StringComparison.OrdinalIgnoreCase)));
            return asepObjects;
        }

        internal static List<ASEPObject> getASEPMatchingResourceObjects(string filePath, string resourceType, ref List<ASEPObject> asepObjects)
        {
            return getASEPMatchingResourceObjects(filePath, new[] { resourceType }, ref asepObjects);
        }
    }
}
