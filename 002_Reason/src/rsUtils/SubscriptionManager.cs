using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Win32;
using Reason.rsEngine;

namespace Reason.rsUtils {

    /// <summary>
    /// The device's licence state. A stored subscription code counts only as the vendor's API answers for it (asked
    /// once per process); without one the device runs the trial, whose days count down from its start and end at
    /// zero. The install, trial and max-removal counters are kept encrypted in the settings. A date set back, a
    /// changed value or a missing answer never makes a trial longer or a subscription paid.
    /// </summary>
    internal static partial class SubscriptionManager {

        /// <summary>The statuses every version of the desktop program names.</summary>
        internal enum SubscriptionStatuses {
            Unknown, None, Trial, TrialExpired, Registered, RegisteredExpired, Active, Expired, Protected, Lifetime, Subscribed,
            Locked, Cancelled, CanceledManual, Pending, NonExistent, NotActive, NotLicensed, NoVersionFileFound, LID_INVALID,
            NotFound, Processing, Timeout, Valid, none, free, expired, cancelled
        }

        private const string InstallDate = "InstallDate", TrialStart = "TrialStart", TrialDays = "TrialDays", TrialEnd = "TrialEnd",
            TrialStarted = "TrialStarted", MaxRemovalTrial = "MaxRemovalTrial", MaxRemovalTrialCount = "MaxRemovalTrialCount";
        /// <summary>The API's answers in this process (the code, its status and paid-until date); validateSubscription asks again.</summary>
        private static readonly Dictionary<string, KeyValuePair<SubscriptionStatuses, DateTime>> answers = new Dictionary<string, KeyValuePair<SubscriptionStatuses, DateTime>>();

        internal static string getSubscriptionCode() {
            return Settings.getSettingString(Constants.Setting_APIISubscription);
        }

        /// <summary>The code in groups of four, as it is printed.</summary>
        internal static string getSubscriptionCode_forDisplay() {
            string code = getSubscriptionCode();
            return string.Join("-", Enumerable.Range(0, (code.Length + 3) / 4).Select(i => code.Substring(i * 4, Math.Min(4, code.Length - i * 4))));
        }

        /// <summary>A code is letters and digits only, at least 12 of them (spaces and hyphens already removed).</summary>
        internal static bool validSubscriptionCode(string code) {
            return code != null && code.Length >= 12 && code.All(char.IsLetterOrDigit);
        }

        /// <summary>Asks the API about the code (with register, the code is kept as this device's): Registered when
        /// it is paid, RegisteredExpired when not, Unknown when the API can't be reached. The API asks no passwords.</summary>
        internal static SubscriptionStatuses validateSubscription(string code, out bool password, bool register) {
            password = false;
            if (register) Settings.setSetting(Constants.Setting_APIISubscription, code);
            string[] reply = APIManager.validateSubscription(code, register).Split('|');
            DateTime paidUntil = DateTime.MinValue;
            SubscriptionStatuses status = reply[0] == "" ? SubscriptionStatuses.Unknown
                : reply[0] == "1" && reply.Length > 1 && DateTime.TryParse(reply[1], CultureInfo.InvariantCulture, DateTimeStyles.None, out paidUntil) && paidUntil > DateTime.Now
                    ? SubscriptionStatuses.Registered : SubscriptionStatuses.RegisteredExpired;
            lock (answers) answers[code] = new KeyValuePair<SubscriptionStatuses, DateTime>(status, paidUntil);
            return status;
        }

        /// <summary>With a stored code, what the API says of it; else Trial while trial days remain, TrialExpired once
        /// a trial ran out, None when no trial began.</summary>
        internal static SubscriptionStatuses getSubscriptionStatus() {
            string code = getSubscriptionCode();
            if (code.Length > 0) {
                KeyValuePair<SubscriptionStatuses, DateTime> answer;
                lock (answers) {
                    if (answers.TryGetValue(code, out answer)) return answer.Key != SubscriptionStatuses.Registered || answer.Value > DateTime.Now ? answer.Key : SubscriptionStatuses.RegisteredExpired;
                }
                bool password;
                return validateSubscription(code, out password, false);
            }
            return getTrialDaysRemaining() > 0 ? SubscriptionStatuses.Trial : date(TrialStart) != null || date(TrialEnd) != null ? SubscriptionStatuses.TrialExpired : SubscriptionStatuses.None;
        }

        /// <summary>Days the paid subscription still runs; 0 when it is not paid.</summary>
        internal static int getSubscriptionDaysRemaining() {
            KeyValuePair<SubscriptionStatuses, DateTime> answer;
            if (getSubscriptionStatus() != SubscriptionStatuses.Registered) return 0;
            lock (answers) answers.TryGetValue(getSubscriptionCode(), out answer);
            return Math.Max(0, (answer.Value.Date - DateTime.Today).Days);
        }

        /// <summary>The state of the trial: NonExistent when none began (Pending when one was asked for), Active while
        /// days remain, Expired after.</summary>
        internal static SubscriptionStatuses checkTrialPeriod() {
            if (date(TrialStart) == null) return Settings.getSettingString(TrialStarted) == Constants.SettingValue_True ? SubscriptionStatuses.Pending : SubscriptionStatuses.NonExistent;
            return getTrialDaysRemaining() > 0 ? SubscriptionStatuses.Active : SubscriptionStatuses.Expired;
        }

        /// <summary>Notes the install day, once.</summary>
        internal static void setInstallDate() {
            if (date(InstallDate) == null) setDate(InstallDate, DateTime.Now);
        }

        internal static int getDaysInstalled() {
            DateTime? installed = date(InstallDate);
            return installed == null ? 0 : Math.Max(0, (DateTime.Today - installed.Value.Date).Days);
        }

        /// <summary>Marks whether a trial is asked for; asking starts it, once: a trial never starts again.</summary>
        internal static void setTrialStart(bool started) {
            Settings.setSetting(TrialStarted, started ? Constants.SettingValue_True : Constants.SettingValue_False);
            if (started && date(TrialStart) == null) setDate(TrialStart, DateTime.Now);
        }

        /// <summary>Starts a trial of that many days; a trial that began keeps its length.</summary>
        internal static void setTrialDays(int days) {
            if (date(TrialStart) != null) return;
            Settings.setSettingEncrypted(TrialDays, days);
            setDate(TrialStart, DateTime.Now);
        }

        internal static int getTrialDays() {
            int days;
            return int.TryParse(Settings.getSettingDecrypted(TrialDays), out days) ? days : 0;
        }

        /// <summary>The trial's days left: its length less the days since it started; 0 once ended, when it never
        /// started, when its values don't decrypt or when the clock stands before its start.</summary>
        internal static int getTrialDaysRemaining() {
            DateTime? start = date(TrialStart);
            if (start == null || date(TrialEnd) != null || DateTime.Now < start.Value) return 0;
            return Math.Max(0, getTrialDays() - (DateTime.Today - start.Value.Date).Days);
        }

        /// <summary>Ends the trial for good.</summary>
        internal static void setTrialEnd() {
            if (date(TrialEnd) == null) setDate(TrialEnd, DateTime.Now);
        }

        /// <summary>Turns the max-removal trial on or off.</summary>
        internal static void setMaxRemovalTrial(bool enabled) {
            Settings.setSettingEncrypted(MaxRemovalTrial, enabled);
        }

        /// <summary>Whether the max-removal trial runs: on, with uses left. With count, this call uses one; the use
        /// that leaves none ends the trial and calls exhausted.</summary>
        internal static bool isMaxRemovalTrial(bool count = false, Action exhausted = null) {
            if (Settings.getSettingDecrypted(MaxRemovalTrial) != bool.TrueString) return false;
            int left = Settings.getSettingInt32(MaxRemovalTrialCount);
            if (left <= 0) return false;
            if (!count) return true;
            Settings.setSetting(MaxRemovalTrialCount, --left);
            if (left > 0) return true;
            setMaxRemovalTrial(false);
            exhausted?.Invoke();
            return false;
        }

        /// <summary>Windows' id of this machine; the device UUID where there is none.</summary>
        internal static string getMachineGUID() {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))
                return key?.GetValue("MachineGuid") as string ?? Manager.UUID;
        }

        private static DateTime? date(string name) {
            DateTime value;
            return DateTime.TryParseExact(Settings.getSettingDecrypted(name), "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out value) ? value : (DateTime?)null;
        }

        private static void setDate(string name, DateTime value) {
            Settings.setSettingEncrypted(name, value.ToString("o", CultureInfo.InvariantCulture));
        }
    }
}
