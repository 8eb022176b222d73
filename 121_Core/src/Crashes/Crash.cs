/*
 * Text fields of one stored crash report, as CrashCollector.GetCrash fills them.
 */
namespace Core.Crashes
{
    public class Crash
    {
        public string PlatformInfo;
        public string StackTrace;
        public string Description;
        public string UserId;
        public string Contact;
    }
}
