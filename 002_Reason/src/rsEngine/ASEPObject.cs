using System;
using System.Collections.Generic;

namespace Reason.rsEngine
{
    /// <summary>One auto-start entry point (ASEP): what starts, from where.</summary>
    public partial class ASEPObject
    {
        public string FilePath = "";
        public string ResourceType = "";
    }

    /// <summary>The auto-start entries the ASEP reader found.</summary>
    internal static partial class ASEPs
    {
        internal static List<ASEPObject> ASEPObjects = new List<ASEPObject>();

        /// <summary>Adds to asepObjects the entries of the resource type, and of the file when filePath is given.</summary>
        internal static void getASEPMatchingResourceObjects(string filePath, string resourceType, ref List<ASEPObject> asepObjects)
        {
            lock (ASEPObjects)
            {
                foreach (ASEPObject asep in ASEPObjects)
                {
                    if (!string.Equals(asep.ResourceType, resourceType, StringComparison.OrdinalIgnoreCase)) continue;
                    if (filePath.Length > 0 && !string.Equals(asep.FilePath, filePath, StringComparison.OrdinalIgnoreCase)) continue;
                    asepObjects.Add(asep);
                }
            }
        }
    }
}
