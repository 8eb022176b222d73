// Stand-in for the Monosyne engine's zip helpers on a storage (Monosyne.Zip.ZipExtensions): a package of the storage
// opened as a zip archive (none when the storage lacks it).
namespace Monosyne.Zip
{
    public static class ZipExtensions
    {
        public static ZipArchive CreateZipArchive(this Monosyne.Storage.IFileStorage self, string packageName) =>
            self.StreamExists(packageName) ? new ZipArchive(self.OpenRead(packageName)) : null;

        public static bool StreamExists(this Monosyne.Storage.IFileStorage self, string packageName) => self.Exists(packageName);
    }
}
