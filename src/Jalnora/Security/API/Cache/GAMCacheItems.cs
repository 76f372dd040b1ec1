using System;
using System.Collections.Generic;

namespace Jalnora.Security.API.Cache
{
    /// <summary>
    /// Hold the inmemory cache items object and operations
    /// </summary>
    public class GAMCacheItems
    {

        /// <summary>
        /// default constructor
        /// </summary>
        public GAMCacheItems()
        {
            // Default limit is 255 entries until setmaxitems changes it.
            maxsize = 255;
        }


        /// <summary>
        /// maximum size
        /// </summary>
        private int maxsize;

        // Define a hashtable to hold the cached items
        private Dictionary<string, string> itemsCache = new Dictionary<string, string> { };
        /// <summary>
        /// define a list of keys to remove the reqired key from the hashtable of keys
        /// </summary>
        private List<string> itemsKeys = new List<string> { };


        /// <summary>
        /// Minimum Size for the cache is 100 item
        /// </summary>
        private const int minSize = 100;

        /// <summary>
        /// Add cache item to the cacheName hashtable
        /// </summary>
        public void addCache(string Key, string Value)
        {

            lock (this)
            {
                // Null or empty keys are ignored without error.
                if (!String.IsNullOrEmpty(Key))
                {
                    // An existing key is left unchanged and keeps its place in the order; adding
                    // again neither updates the value nor refreshes its age.
                    if (!itemsCache.ContainsKey(Key))
                    {
                        itemsCache[Key] = Value;
                        itemsKeys.Add(Key);
                        while (itemsCache.Count > maxsize)
                        {
                            // itemsKeys keeps insertion order, so index 0 is the oldest entry.
                            // Entries are dropped until the count is back at the limit, even one
                            // that was lowered after the group filled.
                            removeCache(itemsKeys[0]);//remove the first added key to follow datastructre FIFO
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the cached object using Key from the cacheName
        /// </summary>
        public string getCached(string Key)
        {
            lock (this)
            {
                // A missing key returns an empty string, so a stored empty value cannot be told
                // apart from a miss.
                if (!itemsCache.ContainsKey(Key)) return string.Empty;
                return itemsCache[Key];
            }
        }

        /// <summary>
        /// remove the Key from the cacheName in the hash table
        /// </summary>
        public void removeCache(string Key)
        {
            lock (this)
            {
                if (itemsCache.ContainsKey(Key))
                {
                    itemsCache.Remove(Key);
                    itemsKeys.Remove(Key);
                }
            }
        }

        /// <summary>
        /// Remove all items in the cacheName that contains the pattern keys
        /// </summary>
        public void removeCachePattern(string KeyPattern)
        {
            lock (this)
            {
                List<string> patternkeys = new List<string>();
                // Matches are gathered first because removeCache changes itemsKeys, which cannot
                // be modified while it is being enumerated.
                foreach (string k in itemsKeys)
                {
                    if (k.Contains(KeyPattern))
                        patternkeys.Add(k);
                }
                foreach (string p in patternkeys)
                {
                    // The lock is re-entrant, so calling removeCache while it is held does not
                    // block.
                    this.removeCache(p);
                }
            }
        }


        /// <summary>
        /// Reset the cacheName items by creatign new list for the one exists in the Hashtable
        /// </summary>
        public void restartCache()
        {
            lock (this)
            {
                itemsCache = new Dictionary<string, string> { };
                itemsKeys = new List<string> { };
            }
        }


        /// <summary>
        /// set the max items for the itemsCache
        /// </summary>
        public void setmaxitems(int max)
        {
            lock (this)
            {
                // Values at or below 100 become 100; for example 50 gives 100 and 300 stays 300.
                this.maxsize = max > minSize ? max : minSize;
            }
        }

    }
}
