// Stand-in for Android.Util.Log (logcat): writes to standard error.
namespace Android.Util
{
    public partial class Log
    {
        public static int Debug(string tag, string message) => Write("D", tag, message);
        public static int Info(string tag, string message) => Write("I", tag, message);
        public static int Warn(string tag, string message) => Write("W", tag, message);
        public static int Error(string tag, string message) => Write("E", tag, message);

        private static int Write(string level, string tag, string message)
        {
            System.Console.Error.WriteLine($"{level}/{tag}: {message}");
            // Always 0 here; Android's Log methods return the number of bytes written.
            return 0;
        }
    }
}
