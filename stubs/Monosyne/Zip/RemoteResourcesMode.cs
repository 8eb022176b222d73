// Stand-in written from the program's callers: Monosyne.Zip.RemoteResourcesMode is used here but not held by this program.

namespace Monosyne.Zip
{
    public partial class RemoteResourcesMode
    {
        public static bool IsOverride { get; set; }
    }
}
