/*
 * Returns the crash tracker for a crash collector by passing the call to the shared App Center
 * crash tracker's GetInstance.
 */
using BRITEVEX.CrashHandler.CrashTracker;
using BRITEVEX.AppCenterCrashTracker;
using Core.Crashes;

namespace BRITEVEX.XA.Common.AppCenter
{
    public static class AndroidAppCenterCrashTracker
    {
        public static ICrashTracker GetInstance(CrashCollector collector) => BRITEVEX.AppCenterCrashTracker.AppCenterCrashTracker.GetInstance(collector);
    }
    
}
