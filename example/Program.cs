using System;
using Jalnora.Security.API.Cache;

// Each job of GAMCache once, printing what the group "users" reads back after it.
void show(string step, params string[] keys)
{
    Console.Write(step + ":");
    foreach (string key in keys)
    {
        Console.Write(" " + key + "=\"" + GAMCache.getCached("users", key) + "\"");
    }
    Console.WriteLine();
}

GAMCache.addCache("users", "user:1", "alice");
GAMCache.addCache("users", "user:2", "bob");
GAMCache.addCache("users", "role:1", "admin");
show("addCache", "user:1", "user:2", "role:1");

GAMCache.removeCache("users", "user:1");
show("removeCache user:1", "user:1", "user:2", "role:1");

GAMCache.removeCachePattern("users", "user");
show("removeCachePattern user", "user:2", "role:1");

GAMCache.restartCache("users");
show("restartCache", "role:1");

// 50 acts as 100, so the 101st entry drops the oldest.
GAMCache.setmaxitems("users", 50);
for (int i = 0; i <= 100; i++)
{
    GAMCache.addCache("users", "k" + i, "v" + i);
}
show("setmaxitems 50, then k0..k100 added", "k0", "k1", "k100");
