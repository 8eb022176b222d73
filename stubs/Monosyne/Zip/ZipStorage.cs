// Stand-in written from the program's callers: Monosyne.Zip.ZipStorage is used here but not held by this program.

namespace Monosyne.Zip
{
    public partial class ZipStorage
    {
        public ZipStorage() { }
        public ZipStorage(dynamic resStorageZipFile) { }
    }
}
