// Stand-in for Android.OS.Environment: external storage is a folder under the user's local data.
namespace Android.OS
{
    public partial class Environment
    {
        public static Java.IO.File ExternalStorageDirectory =>
            new Java.IO.File(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "android-external"));
    }
}

namespace Java.IO
{
    public partial class File : Java.Lang.Object
    {
        public File(string path)
        {
            AbsolutePath = System.IO.Path.GetFullPath(path);
        }

        public string AbsolutePath { get; }
    }
}
