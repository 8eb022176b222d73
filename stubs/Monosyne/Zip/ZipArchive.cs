// Stand-in written from the program's callers: Monosyne.Zip.ZipArchive is used here but not held by this program.

namespace Monosyne.Zip
{
    public partial class ZipArchive
    {
    }
}
