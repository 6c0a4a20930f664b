using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Reason.rsEngine
{
    /// <summary>Risk objects: settings that weaken the machine's protection, each a registry value holding its risky data.</summary>
    internal static partial class ObjectScanManager
    {
        internal sealed partial class RiskObject
        {
            internal string ID = "", DetectionName = "", Tag1 = "";
            internal RegistryKey Hive;
            internal string Key = "", ValueName = "", RiskyData = "";

            /// <summary>True while the value holds its risky data.</summary>
            internal bool Exists => String.Equals(Utilities.RegistryHelper.GetValue(Hive, Key, ValueName), RiskyData, StringComparison.OrdinalIgnoreCase);
        }

        private static RiskObject Risk(string detectionName, RegistryKey hive, string key, string valueName, string riskyData) =>
            new RiskObject { ID = hive.Name + "\\" + key + "\\" + valueName, DetectionName = detectionName, Tag1 = valueName + " = " + riskyData, Hive = hive, Key = key, ValueName = valueName, RiskyData = riskyData };

        /// <summary>The known risk objects; with onlyExisting, those present now.</summary>
        internal static List<RiskObject> loadRiskObjects(bool onlyExisting)
        {
            const string systemPolicies = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System";
            List<RiskObject> riskObjects = new List<RiskObject>
            {
                Risk("User Account Control disabled", Registry.LocalMachine, systemPolicies, "EnableLUA", "0"),
                Risk("Task Manager disabled", Registry.CurrentUser, systemPolicies, "DisableTaskMgr", "1"),
                Risk("Registry editing disabled", Registry.CurrentUser, systemPolicies, "DisableRegistryTools", "1"),
                Risk("Microsoft Defender disabled", Registry.LocalMachine, @"SOFTWARE\Policies\Microsoft\Windows Defender", "DisableAntiSpyware", "1"),
                Risk("Automatic updates disabled", Registry.LocalMachine, @"SOFTWARE\Policies\Microsoft\Windows\WindowsUpdate\AU", "NoAutoUpdate", "1"),
            };
            return onlyExisting ? riskObjects.FindAll(r => r.Exists) : riskObjects;
        }
    }
}
