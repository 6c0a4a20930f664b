using System;
using System.Collections.Generic;
using System.Linq;

namespace Reason.rsEngine.Managers
{
    /// <summary>A set of items that each leave it by themselves at the time they were added with.</summary>
    internal class ExpiringList<T>
    {
        private readonly Dictionary<T, DateTime> items = new Dictionary<T, DateTime>();

        internal void Add(T item, DateTime expires)
        {
            lock (items) items[item] = expires;
        }

        internal bool Contains(T item)
        {
            lock (items)
            {
                foreach (T expired in items.Where(i => i.Value <= DateTime.Now).Select(i => i.Key).ToList()) items.Remove(expired);
                return items.ContainsKey(item);
            }
        }

        internal bool Remove(T item)
        {
            lock (items) return items.Remove(item);
        }
    }
}
