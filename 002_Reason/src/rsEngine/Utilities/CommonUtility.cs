using System;
using System.Collections;

namespace Reason.rsEngine.Utilities {

    /// <summary>Null-safe string and list helpers and the run guard of the browser readers.</summary>
    internal static class CommonUtility {
        /// <summary>False while the engine is not initialized; the caller then returns its empty result.</summary>
        internal static bool CanExecute(bool checkInitialized, string methodName) {
            return Manager.isInitialized(checkInitialized, methodName);
        }

        internal static int SizeOfString(string value) {
            return value == null ? 0 : value.Length;
        }

        internal static int IndexOfString(string value, string search, StringComparison comparison) {
            return value.IndexOf(search, comparison);
        }

        internal static int IndexOfString(string value, string search, int startIndex) {
            return value.IndexOf(search, startIndex, StringComparison.Ordinal);
        }

        internal static int SizeOfList(ICollection list) {
            return list == null ? 0 : list.Count;
        }
    }
}
