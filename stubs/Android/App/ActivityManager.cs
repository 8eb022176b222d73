// Stand-in for Android.App.ActivityManager (the "activity" system service; declared in SystemServices.cs) and its
// MemoryInfo: the device's memory, which here is the memory available to this process's host.
using System;

namespace Android.App
{
    public partial class ActivityManager
    {
        public virtual void GetMemoryInfo(MemoryInfo outInfo)
        {
            outInfo.TotalMem = GC.GetGCMemoryInfo().TotalAvailableMemoryBytes;
        }

        public partial class MemoryInfo : Java.Lang.Object
        {
            public virtual long TotalMem { get; set; }
        }
    }
}
