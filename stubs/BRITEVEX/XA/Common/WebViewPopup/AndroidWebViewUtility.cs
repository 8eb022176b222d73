// Stand-in for the framework's Android web view utility: gives each process its own web view data folder.
using Android.Content;

namespace BRITEVEX.XA.Common.WebViewPopup
{
    public static class AndroidWebViewUtility
    {
        public static string DataDirectorySuffix { get; private set; }

        public static void EnsureDataDirectorySuffix(Context context)
        {
            if (DataDirectorySuffix == null)
                DataDirectorySuffix = context.PackageName + "." + System.Environment.ProcessId;
        }
    }
}
