using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Win32;

namespace Reason.rsEngine.Utilities
{
    /// <summary>The rules of the software restriction policies (SRP) and of AppLocker, read from the registry.</summary>
    internal static class PolicyUtils
    {
        private const string SaferKey = @"SOFTWARE\Policies\Microsoft\Windows\Safer\CodeIdentifiers";
        private const string AppLockerKey = @"SOFTWARE\Policies\Microsoft\Windows\SrpV2";
        private const int SaferLevelUnrestricted = 0x40000;

        /// <summary>One rule: what it names (Data) and the registry value that holds it.</summary>
        internal sealed class PolicyObject
        {
            internal enum ObjectTypes { File, Directory, Publisher, Hash }

            internal bool Restricted;
            internal string Data = "";
            internal ObjectTypes ObjectType;
            internal string RegHive = "", RegKey = "", Name = "";
        }

        /// <summary>
        /// The SRP path and hash rules of HKCU and HKLM (CodeIdentifiers\level\Paths|Hashes\id, value ItemData). A rule
        /// restricts when its level is below Unrestricted, e.g. 0 (Disallowed).
        /// </summary>
        internal static List<PolicyObject> getPolictyObjects()
        {
            List<PolicyObject> policyObjects = new List<PolicyObject>();
            foreach (RegistryKey hive in new RegistryKey[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                foreach (string level in Win32.RegistryUtils.getSubKeyNames(hive, SaferKey))
                {
                    int levelId;
                    if (!int.TryParse(level, out levelId)) continue;
                    foreach (string kind in new string[] { "Paths", "Hashes" })
                    {
                        string kindKey = SaferKey + "\\" + level + "\\" + kind;
                        foreach (string rule in Win32.RegistryUtils.getSubKeyNames(hive, kindKey))
                        {
                            object itemData = Win32.RegistryUtils.readKeyValue(hive, kindKey + "\\" + rule, "ItemData");
                            if (itemData == null) continue;
                            string data = itemData is byte[] ? BitConverter.ToString((byte[])itemData).Replace("-", "") : itemData.ToString();
                            policyObjects.Add(new PolicyObject { Restricted = levelId < SaferLevelUnrestricted, Data = data, ObjectType = kind == "Hashes" ? PolicyObject.ObjectTypes.Hash : PathObjectType(data), RegHive = hive.Name, RegKey = kindKey + "\\" + rule, Name = "ItemData" });
                        }
                    }
                }
            }
            return policyObjects;
        }

        /// <summary>
        /// The AppLocker rules of HKLM (SrpV2\collection\id, value Value: one rule's XML). A Deny rule restricts; a path
        /// rule gives its path, a publisher rule its publisher and a hash rule its hash.
        /// </summary>
        internal static List<PolicyObject> getAppLockerPolictyObjects()
        {
            List<PolicyObject> policyObjects = new List<PolicyObject>();
            RegistryKey hive = Registry.LocalMachine;
            foreach (string collection in Win32.RegistryUtils.getSubKeyNames(hive, AppLockerKey))
            {
                foreach (string rule in Win32.RegistryUtils.getSubKeyNames(hive, AppLockerKey + "\\" + collection))
                {
                    string ruleKey = AppLockerKey + "\\" + collection + "\\" + rule;
                    XElement xml;
                    try { xml = XElement.Parse(RegistryHelper.GetValue(hive, ruleKey, "Value")); }
                    catch (XmlException) { continue; }
                    XElement condition = xml.Element("Conditions")?.Elements().FirstOrDefault();
                    if (condition == null) continue;
                    PolicyObject policyObject = new PolicyObject { Restricted = (string)xml.Attribute("Action") == "Deny", RegHive = hive.Name, RegKey = ruleKey, Name = "Value" };
                    if (xml.Name.LocalName == "FilePathRule")
                    {
                        policyObject.Data = (string)condition.Attribute("Path") ?? "";
                        policyObject.ObjectType = PathObjectType(policyObject.Data);
                    }
                    else if (xml.Name.LocalName == "FilePublisherRule")
                    {
                        policyObject.Data = (string)condition.Attribute("PublisherName") ?? "";
                        policyObject.ObjectType = PolicyObject.ObjectTypes.Publisher;
                    }
                    else if (xml.Name.LocalName == "FileHashRule")
                    {
                        policyObject.Data = (string)condition.Element("FileHash")?.Attribute("Data") ?? "";
                        policyObject.ObjectType = PolicyObject.ObjectTypes.Hash;
                    }
                    else continue;
                    policyObjects.Add(policyObject);
                }
            }
            return policyObjects;
        }

        // A path rule names a folder when it ends in a separator or "*", or names an existing folder.
        private static PolicyObject.ObjectTypes PathObjectType(string path) =>
            path.EndsWith("\\") || path.EndsWith("*") || Directory.Exists(Environment.ExpandEnvironmentVariables(path)) ? PolicyObject.ObjectTypes.Directory : PolicyObject.ObjectTypes.File;
    }
}
