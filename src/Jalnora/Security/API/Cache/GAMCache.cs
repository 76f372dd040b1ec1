using System.Collections;

namespace Jalnora.Security.API.Cache
{
    /// <summary>
    /// class to Encapsulate the createInstance 
    /// </summary>
    public class GAMCache
    {
        public GAMCache() { }

        /// <summary>
        /// hastable to hold all the cache items hashtables
        /// </summary>
        private static Hashtable Caches = new Hashtable();
        /// <summary>
        /// Added for thread safety
        /// </summary>
        private static object SyncRoot = new object();


        /// <summary>
        /// add cache to a specfic cacheName with a key and a cached list of values
        /// using STATIC method
        /// </summary>
        public static void addCache(string cacheName, string Key, string cachedRP)
        {
            // Every static call goes through checkInstance, so even a read, removal or clear on an
            // unknown name creates an empty group with the default limit.
            checkInstance(cacheName).addCache(Key, cachedRP);
        }

        /// <summary>
        /// get the cached values using cacheName and Key
        /// Using STATIC method
        /// </summary>
        public static string getCached(string cacheName, string Key)
        {
            return checkInstance(cacheName).getCached(Key);
        }


        /// <summary>
        /// remove a specifc key from the cacheName
        /// using static method
        /// </summary>
        public static void removeCache(string cacheName, string Key)
        {
            checkInstance(cacheName).removeCache(Key);
        }

        /// <summary>
        /// Remove all items that contains the pattern keys
        /// </summary>
        public static void removeCachePattern(string cacheName, string KeyPattern)
        {
            checkInstance(cacheName).removeCachePattern(KeyPattern);
        }


        /// <summary>
        /// Restart the cacheName items used in the search 
        /// by creating the list a new which will clear the items
        /// </summary>
        public static void restartCache(string cacheName)
        {
            checkInstance(cacheName).restartCache();
        }


        /// <summary>
        /// Declaring max items for the current cacheName
        /// </summary>
        public static void setmaxitems(string cacheName, int max)
        {
            // The limit is kept per group; groups made before or after this call are not affected.
            checkInstance(cacheName).setmaxitems(max);

        }

        /// <summary>
        /// get the instance of the cacheName and if not found will create a new instace to 
        /// hold the items of the cacheName
        /// </summary>
        private static GAMCacheItems checkInstance(string cacheName)
        {
            lock (SyncRoot)
            {

                // The check and the insert share one lock so that two threads asking for a new
                // name get the same group, not two groups where one is lost.
                if (!Caches.ContainsKey(cacheName))
                {
                    Caches[cacheName] = new GAMCacheItems();
                }
            }
            // The read happens outside the lock; only entries are added to Caches, never removed,
            // so once checkInstance has made a group, later reads find that same group.
            return (GAMCacheItems)Caches[cacheName];

        }

    }
}
