using Reason.rsUtils;

namespace Reason.rsEngine
{
    /// <summary>The licence rules applied at start-up.</summary>
    internal static partial class LicenseManager
    {
        /// <summary>The current licence's maximum for removals: uses of the max-removal trial left over after the
        /// trial ended count only under a paid subscription, so they are void otherwise.</summary>
        internal static void RuleCurrentLicenseMax()
        {
            if (!SubscriptionManager.isMaxRemovalTrial() && SubscriptionManager.getSubscriptionStatus() != SubscriptionManager.SubscriptionStatuses.Registered)
                Settings.setSetting("MaxRemovalTrialCount", 0);
        }
    }
}
