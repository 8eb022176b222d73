// Stand-in for Android.OS.Debug: the process's native heap use, here the process memory not held by the managed heap.
using System;

namespace Android.OS
{
    public static partial class Debug
    {
        public static long NativeHeapAllocatedSize => Math.Max(0L, System.Environment.WorkingSet - GC.GetTotalMemory(false));
    }
}
