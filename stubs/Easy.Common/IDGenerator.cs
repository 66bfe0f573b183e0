// Stand-in for Easy.Common.IDGenerator, which no package registry serves. Gen() gives a new id
// string on each call: the start time of the process and a running count, both in hexadecimal.
using System;
using System.Threading;

namespace Easy.Common
{
    public sealed class IDGenerator
    {
        private static readonly IDGenerator cInstance = new IDGenerator();

        private readonly string sPrefix = DateTime.UtcNow.Ticks.ToString("X");

        private long nCount;

        public static IDGenerator Instance()
        {
            return cInstance;
        }

        public string Gen()
        {
            return sPrefix + "-" + Interlocked.Increment(ref nCount).ToString("X");
        }
    }
}
