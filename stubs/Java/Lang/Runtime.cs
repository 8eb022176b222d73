// Stand-in for Java.Lang.Runtime: the runtime's heap, which here is this process's managed heap.
using System;

namespace Java.Lang
{
    public partial class Runtime : Object
    {
        private static readonly Runtime Current = new Runtime();

        public static Runtime GetRuntime() => Current;

        /// <summary>The heap the runtime has claimed: the managed heap's committed size, at least what is in use.</summary>
        public virtual long TotalMemory() => System.Math.Max(GC.GetGCMemoryInfo().TotalCommittedBytes, GC.GetTotalMemory(false));

        /// <summary>The claimed heap that is not in use.</summary>
        public virtual long FreeMemory() => System.Math.Max(0L, TotalMemory() - GC.GetTotalMemory(false));
    }
}
