/*
 * Keeps process-wide values in one static dictionary keyed by string, each stored with the local
 * time it was added. Callers store with AddObject and read back either regardless of age or only
 * while the entry is young enough, measured through GetTimeSpan. Every member swallows exceptions,
 * so a non-string or null key gives the miss result (null, -1, an empty string, false or a zero
 * span) rather than an error.
 */
using System;
using System.Collections.Generic;

namespace Reason.rsUI
{
    internal static class ObjectCache
    {
        /// <summary>
        /// Each value holds the time it was stored (Key) and the object itself (Value).
        /// </summary>
        private static Dictionary<string, KeyValuePair<DateTime, object>> cache = new Dictionary<string, KeyValuePair<DateTime, object>>();

        internal static object GetObject(object key)
        {
            try
            {
                if (cache.ContainsKey((string)key))
                {
                    // Retrieve the object out of the cache
                    KeyValuePair<DateTime, object> cachedObject = cache[(string)key];
                    return cachedObject.Value;
                }
            }
            catch
            {
            }
            return null;
        }
        internal static object GetObject(object key, int milliseconds)
        {
            try
            {
                if (cache.ContainsKey((string)key))
                {
                    // Retrieve the object out of the cache
                    KeyValuePair<DateTime, object> cachedObject = cache[(string)key];

                    TimeSpan timeSpan = GetTimeSpan(key);
                    // The age is taken in whole-span seconds, so an entry stored 3 seconds ago is
                    // returned for a limit of 5 and gives null for a limit of 2.
                    if (timeSpan.TotalSeconds <= milliseconds)
                        return cachedObject.Value;
                }
            }
            catch
            {
            }
            return null;
        }

        internal static int GetValue(object key, int milliseconds)
        {
            try
            {
                object val = GetObject(key, milliseconds);
                // A miss, an expired entry and a non-int value all yield -1, so a stored -1 cannot
                // be told apart from them.
                if (val != null && val is int)
                    return (int)val;
            }
            catch
            {
            }
            return -1;
        }

        internal static string GetStringValue(object key, int milliseconds)
        {
            try
            {
                object val = GetObject(key, milliseconds);
                if (val != null)
                    return val.ToString();
            }
            catch
            {
            }
            return "";
        }

        internal static void AddObject(object key, object value)
        {
            try
            {
                if (cache == null)
                    cache = new Dictionary<string, KeyValuePair<DateTime, object>>();

                // Overwriting also resets the timestamp, so re-adding a key restarts its age.
                if (cache.ContainsKey((string)key))
                    cache[(string)key] = new KeyValuePair<DateTime, object>(DateTime.Now, value);
                else
                    cache.Add((string)key, new KeyValuePair<DateTime, object>(DateTime.Now, value));
            }
            catch
            {
            }
        }

        internal static bool ContainsKey(object key)
        {
            try
            {
                return cache.ContainsKey((string)key);
            }
            catch
            {
            }
            return false;
        }

        internal static TimeSpan GetTimeSpan(object key)
        {
            try
            {
                if (cache.ContainsKey((string)key))
                {
                    DateTime now = DateTime.Now;

                    // return now - object date
                    return new TimeSpan(now.Ticks - cache[(string)key].Key.Ticks);
                }
            }
            catch
            {
            }
            // Absent keys report zero age; GetObject checks ContainsKey first, so this never makes
            // a missing key look fresh there.
            return new TimeSpan(0);
        }
    }
}
