// Stand-in written from the program's callers: Settings.Secure is used here but not held by this program.

namespace Settings
{
    public partial class Secure
    {
        public static dynamic AndroidId { get; set; }
        public static string GetString(global::Android.Content.ContentResolver contentResolver, dynamic androidId) => default;
    }
}
