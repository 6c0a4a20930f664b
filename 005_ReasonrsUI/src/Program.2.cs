/*
 * Exposes shared program-wide state as static properties, each backed by a field and guarded by
 * its own lock object, so a single read or write from any thread sees a whole value. Because each
 * property has a separate lock, reading several of them gives no consistent snapshot. A read
 * followed by a write on the same property is also not one atomic step.
 */
using System;
using System.IO.Compression;
using System.Runtime;
using System.Security.Permissions;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Win32.TaskScheduler;
using Reason.rsEngine;
using Reason.rsUICtls;

namespace Reason.rsUI
{
    internal static partial class Program
    {
        /// <summary>
        /// A caller that tests IsWorking and then sets it takes the lock twice, so two threads can
        /// both read false and both set true; only a lone get or set is atomic.
        /// </summary>
        internal static bool IsWorking
        {
            // NoInlining keeps each accessor a separate method call rather than letting the JIT
            // fold it into its caller; every accessor below carries the same attribute.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { lock (_IsWorkingLock) { return _IsWorking; } }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { lock (_IsWorkingLock) { _IsWorking = value; } }
        }

        /// <summary>
        /// This uses a different lock from IsWorking, so updating both flags together is two
        /// independent steps, and another thread may observe one changed without the other.
        /// </summary>
        internal static bool IsWorkingBlock
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { lock (_IsWorkingBlockLock) { return _IsWorkingBlock; } }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { lock (_IsWorkingBlockLock) { _IsWorkingBlock = value; } }
        }

        internal static bool SoftwareUpdating
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { lock (_SoftwareUpdatingLock) { return _SoftwareUpdating; } }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { lock (_SoftwareUpdatingLock) { _SoftwareUpdating = value; } }
        }

        /// <summary>
        /// Writing LastCountUnhandledDetections++ expands to a locked get and a separate locked
        /// set, so concurrent increments can lose updates: two threads that both read 3 both store
        /// 4.
        /// </summary>
        internal static int LastCountUnhandledDetections
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { lock (_LastCountUnhandledDetectionsLock) { return _LastCountUnhandledDetections; } }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { lock (_LastCountUnhandledDetectionsLock) { _LastCountUnhandledDetections = value; } }
        }

        /// <summary>
        /// DateTime is a 64-bit value, and the lock ensures a reader in a 32-bit process never sees
        /// half of an old value combined with half of a new one.
        /// </summary>
        internal static DateTime LastUpdateStatus
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { lock (_LastUpdateStatusLock) { return _LastUpdateStatus; } }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { lock (_LastUpdateStatusLock) { _LastUpdateStatus = value; } }
        }

        internal static DisplayStatues LastDisplayStatus
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { lock (_LastDisplayStatusLock) { return _LastDisplayStatus; } }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { lock (_LastDisplayStatusLock) { _LastDisplayStatus = value; } }
        }

        /// <summary>
        /// LastDisplayStatus and LastDisplayStatusReason are guarded by different locks, so a
        /// reader can get a status from one update paired with a reason from another.
        /// </summary>
        internal static DisplayStatusReasons LastDisplayStatusReason
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { lock (_LastDisplayStatusReasonLock) { return _LastDisplayStatusReason; } }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { lock (_LastDisplayStatusReasonLock) { _LastDisplayStatusReason = value; } }
        }

        /// <summary>
        /// As with LastUpdateStatus, the lock keeps reads and writes of this 64-bit long from
        /// tearing in 32-bit processes; DelayUI and DelayIcons follow the same pattern.
        /// </summary>
        internal static long DelayRTP
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { lock (_DelayRTPLock) { return _DelayRTP; } }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { lock (_DelayRTPLock) { _DelayRTP = value; } }
        }

        internal static long DelayUI
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { lock (_DelayUILock) { return _DelayUI; } }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { lock (_DelayUILock) { _DelayUI = value; } }
        }

        /// <summary>
        /// __DelayIconsLock guards only _DelayIcons, so holding it does not order this property
        /// with any of the others.
        /// </summary>
        internal static long DelayIcons
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { lock (__DelayIconsLock) { return _DelayIcons; } }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { lock (__DelayIconsLock) { _DelayIcons = value; } }
        }
    }
}
