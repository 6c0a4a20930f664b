/*
 * Runs three passes of a diagnostic report. Each pass appends text lines and ScanResult entries
 * through updateResults into the shared StringBuilder and results dictionary, which are passed by
 * ref. The policy pass lists restricted policy objects, including AppLocker ones. The risk pass
 * lists risk objects that exist, plus registry values under two hives whose data contains any of
 * several markers. The signature pass lists signature paths and special folders that exist on
 * disk. Each pass catches its own exceptions and passes them to ReportError, so a failure ends
 * only that pass. None of the three reads its verbose parameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Text;
using Microsoft.Win32;
using Reason.rsEngine;

namespace Reason.rsEngine
{
    internal partial class DiagnosticScan
    {

        /// <summary>
        /// Returns how many entries it added. Because issueCount is declared outside the try, an
        /// exception still returns the count reached before the failure.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static int scanPolicyRestrictions(bool verbose, ref StringBuilder sb, ref Dictionary<string, ScanResult> results)
        {

            int issueCount = 0;
            try
            {

                // Holds the Data values already reported, so two policy objects with the same Data
                // yield one entry. Since the loop is ordered by ObjectType, the first object in
                // that order wins.
                List<string> processed = new List<string>();

                List<Utilities.PolicyUtils.PolicyObject> policyObjects = Utilities.PolicyUtils.getPolictyObjects();
                policyObjects.AddRange(Utilities.PolicyUtils.getAppLockerPolictyObjects());

                if (policyObjects != null && policyObjects.Count > 0)
                {


                    foreach (Utilities.PolicyUtils.PolicyObject policyObject in policyObjects.OrderBy(p => p.ObjectType))
                    {

                        if (!policyObject.Restricted)
                            continue;

                        // Objects with empty Data are skipped, as are Data values already
                        // reported.
                        if (policyObject.Data.Length <= 0 || processed.Contains(policyObject.Data))
                            continue;

                        string entry;

                        // File and Directory data is passed through formatPath. Hash data uses the
                        // same prefix string but is appended unformatted. Any other object type is
                        // skipped and not counted.
                        if (policyObject.ObjectType == Utilities.PolicyUtils.PolicyObject.ObjectTypes.File || policyObject.ObjectType == Utilities.PolicyUtils.PolicyObject.ObjectTypes.Directory)
                        {
                            entry = decodeString(142360) + formatPath(policyObject.Data);
                        }
                        else if (policyObject.ObjectType == Utilities.PolicyUtils.PolicyObject.ObjectTypes.Publisher)
                        {
                            entry = decodeString(142408) + policyObject.Data;
                        }
                        else if (policyObject.ObjectType == Utilities.PolicyUtils.PolicyObject.ObjectTypes.Hash)
                        {
                            entry = decodeString(142360) + policyObject.Data;
                        }
                        else
                            continue;

                        // The result key joins RegHive, RegKey and Name with two separator
                        // strings. The same separator strings are used to build registry keys in
                        // scanRiskObjects.
                        updateResults(entry, new ScanResult(policyObject.RegHive + decodeString(6524) + policyObject.RegKey + decodeString(1478) + policyObject.Name, ScanResult.PathTypes.PolicyRestriction), ref sb, ref results);
                        // Data is marked as processed only after an entry is written. A skipped
                        // object, such as an unrestricted one or one of another type, therefore
                        // does not block a later object with the same Data.
                        processed.Add(policyObject.Data);
                        issueCount++;

                    }
                }

            }
            catch (Exception e)
            {
                ReportError(decodeString(574), decodeString(127620), decodeString(142458), decodeString(1138), e);
            }

            return issueCount;
        }

        /// <summary>
        /// Writes a header framed by blank lines, then reports risk objects and matching registry
        /// values. If neither yields anything, it writes a single fallback line.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void scanRiskObjects(bool verbose, ref StringBuilder sb, ref Dictionary<string, ScanResult> results)
        {

            try
            {

                int issueCount = 0;

                updateResults("", null, ref sb, ref results);
                updateResults(decodeString(142486), null, ref sb, ref results);
                updateResults("", null, ref sb, ref results);

                List<ObjectScanManager.RiskObject> roList = ObjectScanManager.loadRiskObjects(false);
                if (roList.Count > 0)
                {
                    foreach (ObjectScanManager.RiskObject ro in roList)
                    {

                        // Only risk objects that exist are reported. The object's ID becomes the
                        // ScanResult key.
                        if (!ro.Exists) continue;

                        // The Tag1 segment, wrapped in two strings, is added only when Tag1 is
                        // non-empty. Otherwise an empty string takes its place.
                        updateResults(decodeString(142628) + ro.DetectionName + (ro.Tag1.Length > 0 ? decodeString(126066) + ro.Tag1 + decodeString(662) : "") + decodeString(127584), new ScanResult(ro.ID, ScanResult.PathTypes.RiskObject), ref sb, ref results);
                        issueCount++;

                    }
                }


                // Each of the six paths is read under both the current-user and local-machine
                // hives, giving up to twelve key reads.
                List<RegistryKey> hives = new List<RegistryKey> { Registry.CurrentUser, Registry.LocalMachine };
                List<string> paths = new List<string>()
                {
                    decodeString(142654), 
                    decodeString(96156), 
                    decodeString(142748), 
                    decodeString(96376), 
                    decodeString(142850), 
                    decodeString(143004) 
                };

                foreach (RegistryKey hive in hives)
                {

                    foreach (string path in paths)
                    {

                        string keyData;
                        string vName;
                        string[] vNames;
                        int i = 0;

                        vNames = Win32.RegistryUtils.getKeyValueNames(hive, path);

                        while (i < vNames.Length)
                        {

                            vName = vNames[i];

                            // The value is cast to string before matching. The lower-cased data is
                            // tested against six marker strings, and a match on any one reports
                            // the value.
                            keyData = (string)Win32.RegistryUtils.readKeyValue(hive, path, vName);

                            if (keyData.ToLower().Contains(decodeString(143134))
                                || keyData.ToLower().Contains(decodeString(143160))
                                || keyData.ToLower().Contains(decodeString(143190))
                                || keyData.ToLower().Contains(decodeString(143204))
                                || keyData.ToLower().Contains(decodeString(143234))
                                || keyData.ToLower().Contains(decodeString(143266)))
                            {
                                // The displayed data is cut to 500 characters with a suffix
                                // string. The ScanResult key is built from hive, path and value
                                // name in the same form as the displayed location.
                                updateResults(decodeString(143286) + hive.ToString() + decodeString(6524) + path + decodeString(1478) + vName + decodeString(143310) + truncateText(keyData, 500, decodeString(143316)) + decodeString(127584), new ScanResult(hive.ToString() + decodeString(6524) + path + decodeString(1478) + vName, ScanResult.PathTypes.RegistryValue, ""), ref sb, ref results);
                                issueCount++;
                            }

                            i++;

                        }

                    }

                }

                // issueCount covers both risk objects and registry matches, so the fallback line
                // appears only when both found nothing.
                if (issueCount == 0)
                {
                    updateResults(decodeString(126894), null, ref sb, ref results);
                }

            }
            catch (Exception e)
            {
                ReportError(decodeString(574), decodeString(127620), decodeString(143326), decodeString(1138), e);
            }
        }

        /// <summary>
        /// Writes a header framed by blank lines, then reports signature paths and special folders
        /// that exist. If nothing is reported, it writes the same fallback line as scanRiskObjects.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void scanFileSignatures(bool verbose, ref StringBuilder sb, ref Dictionary<string, ScanResult> results)
        {

            try
            {

                int issueCount = 0;

                updateResults("", null, ref sb, ref results);
                updateResults(decodeString(143352), null, ref sb, ref results);
                updateResults("", null, ref sb, ref results);

                Dictionary<string, KeyValuePair<string, ScanObject.Risks>> signaturePaths = SignatureManager.getSignaturesPaths();

                if (signaturePaths != null && signaturePaths.Count > 0)
                {

                    foreach (KeyValuePair<string, KeyValuePair<string, ScanObject.Risks>> signature in signaturePaths)
                    {

                        // A key that contains the same separator string used between hive and key
                        // elsewhere is treated as a folder and checked with Directory.Exists. Any
                        // other key is treated as a file.
                        if (signature.Key.Contains(decodeString(6524)))
                        {

                            if (!Directory.Exists(signature.Key))
                            {
                                continue;
                            }

                            updateResults(decodeString(143490) + formatPath(signature.Key) + decodeString(127584), new ScanResult(signature.Key, ScanResult.PathTypes.FolderPath), ref sb, ref results);
                            issueCount++;

                        }
                        else
                        {

                            // A file key that contains this other marker string is skipped before
                            // any disk check is made.
                            if (signature.Key.Contains(decodeString(121066)))
                            {
                                continue;
                            }

                            if (!File.Exists(signature.Key))
                                continue;

                            // Only files present on disk are reported, each recorded with
                            // PathTypes.FilePath.
                            updateResults(decodeString(143490) + formatPath(signature.Key) + decodeString(127584), new ScanResult(signature.Key, ScanResult.PathTypes.FilePath), ref sb, ref results);
                            issueCount++;

                        }

                    }

                }

                // Only the keys of the special-paths dictionary are used, and each is checked as a
                // folder. The values are not read here.
                Dictionary<string, string> specialFolders = FileScanManager.getSpecialPaths();
                if (specialFolders != null && specialFolders.Count > 0)
                {

                    foreach (KeyValuePair<string, string> folder in specialFolders)
                    {

                        if (!Directory.Exists(folder.Key))
                            continue;

                        updateResults(decodeString(143490) + formatPath(folder.Key) + decodeString(127584), new ScanResult(folder.Key, ScanResult.PathTypes.FolderPath), ref sb, ref results);
                        issueCount++;

                    }

                }

                // The count spans signature paths and special folders together.
                if (issueCount == 0)
                {
                    updateResults(decodeString(126894), null, ref sb, ref results);
                }

            }
            catch (Exception e)
            {
                // The first, second and fourth arguments repeat the other two passes; only the
                // third argument differs per pass.
                ReportError(decodeString(574), decodeString(127620), decodeString(143506), decodeString(1138), e);
            }

        }
    }
}
