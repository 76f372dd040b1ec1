/*
 * checks each job of GAMCache through its static methods by writing keys into a named group and
 * reading them back with getCached, where an absent entry reads as an empty string. The limit
 * tests fill a group one past its limit, or past a lowered one, and check that the oldest keys are
 * dropped while the next one stays.
 */
using Jalnora.Security.API.Cache;
using Xunit;

namespace Jalnora.Security.API.Tests
{
    /// <summary>
    /// The jobs and their rules through GAMCache; the groups are static, so each test has its own names
    /// </summary>
    public class GAMCacheTests
    {
        /// <summary>
        /// add the keys k{from}..k{to} to the group, each with its key as value
        /// </summary>
        private static void fill(string cacheName, int from, int to)
        {
            // both bounds are inclusive, so fill(name, 0, 150) adds 151 keys
            for (int i = from; i <= to; i++)
            {
                GAMCache.addCache(cacheName, "k" + i, "k" + i);
            }
        }

        [Fact]
        public void addCacheIsReadBack()
        {
            GAMCache.addCache("add", "user", "alice");
            Assert.Equal("alice", GAMCache.getCached("add", "user"));
        }

        [Fact]
        public void removeCacheLeavesOtherKeys()
        {
            GAMCache.addCache("remove", "a", "1");
            GAMCache.addCache("remove", "b", "2");
            GAMCache.removeCache("remove", "a");
            Assert.Equal("", GAMCache.getCached("remove", "a"));
            Assert.Equal("2", GAMCache.getCached("remove", "b"));
        }

        [Fact]
        public void removeCachePatternLeavesKeysWithoutIt()
        {
            GAMCache.addCache("pattern", "user:1", "a");
            GAMCache.addCache("pattern", "user:2", "b");
            GAMCache.addCache("pattern", "role:1", "c");
            GAMCache.removeCachePattern("pattern", "user");
            Assert.Equal("", GAMCache.getCached("pattern", "user:1"));
            Assert.Equal("", GAMCache.getCached("pattern", "user:2"));
            Assert.Equal("c", GAMCache.getCached("pattern", "role:1"));
        }

        [Fact]
        public void restartCacheClearsOnlyThatGroup()
        {
            GAMCache.addCache("restart1", "k", "1");
            GAMCache.addCache("restart2", "k", "2");
            GAMCache.restartCache("restart1");
            Assert.Equal("", GAMCache.getCached("restart1", "k"));
            Assert.Equal("2", GAMCache.getCached("restart2", "k"));
        }

        [Fact]
        public void setmaxitemsDropsTheOldestPastTheLimit()
        {
            GAMCache.setmaxitems("max", 150);
            // 151 keys against a limit of 150 push out exactly one, the first added, k0
            fill("max", 0, 150);
            Assert.Equal("", GAMCache.getCached("max", "k0"));
            Assert.Equal("k1", GAMCache.getCached("max", "k1"));
        }

        [Fact]
        public void missesAndEmptyKeysReadAsEmpty()
        {
            Assert.Equal("", GAMCache.getCached("never", "k"));
            // a null and an empty key are given to addCache, and the test expects neither of them
            // to make the empty key read back as "x"
            GAMCache.addCache("miss", null, "x");
            GAMCache.addCache("miss", "", "x");
            Assert.Equal("", GAMCache.getCached("miss", ""));
            Assert.Equal("", GAMCache.getCached("miss", "k"));
        }

        [Fact]
        public void addingAKeyAgainKeepsTheFirstValue()
        {
            GAMCache.addCache("first", "k", "1");
            // a second add for a key already held does not replace its value
            GAMCache.addCache("first", "k", "2");
            Assert.Equal("1", GAMCache.getCached("first", "k"));
        }

        [Fact]
        public void groupsDoNotShareKeys()
        {
            GAMCache.addCache("apart1", "k", "1");
            Assert.Equal("", GAMCache.getCached("apart2", "k"));
        }

        [Fact]
        public void defaultLimitIs255()
        {
            // k0..k255 is 256 keys, one over the default of 255, so only k0 should go
            fill("default", 0, 255);
            Assert.Equal("", GAMCache.getCached("default", "k0"));
            Assert.Equal("k1", GAMCache.getCached("default", "k1"));
        }

        [Fact]
        public void limitBelow100ActsAs100()
        {
            GAMCache.setmaxitems("low", 50);
            // 101 keys with a limit of 50; if 50 held, k1..k50 would be gone as well, so k1
            // surviving shows that 100 is used
            fill("low", 0, 100);
            Assert.Equal("", GAMCache.getCached("low", "k0"));
            Assert.Equal("k1", GAMCache.getCached("low", "k1"));
        }

        [Fact]
        public void aLoweredLimitIsKeptOnTheNextAdd()
        {
            GAMCache.setmaxitems("lowered", 300);
            fill("lowered", 0, 299);
            GAMCache.setmaxitems("lowered", 150);
            // 300 keys fit under the first limit of 300; adding k300 after lowering the limit to
            // 150 should keep only the newest 150, k151..k300, so k150 is gone and k151 stays
            fill("lowered", 300, 300);
            Assert.Equal("", GAMCache.getCached("lowered", "k150"));
            Assert.Equal("k151", GAMCache.getCached("lowered", "k151"));
        }
    }
}
