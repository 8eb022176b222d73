// Stand-in written from the program's callers: Monosyne.Zip.ZipExtensions is used here but not held by this program.

namespace Monosyne.Zip
{
    public static partial class ZipExtensions
    {
        public static global::Monosyne.Zip.ZipArchive CreateZipArchive(this global::Monosyne.Storage.IFileStorage self, string packageName) => default;
        public static bool StreamExists(this global::Monosyne.Storage.IFileStorage self, string packageName) => default;
    }
}
