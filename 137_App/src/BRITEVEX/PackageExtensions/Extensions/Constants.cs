// Stand-in written from the program's callers: BRITEVEX.PackageExtensions.Extensions.Constants is used here but not held by this program.

namespace BRITEVEX.PackageExtensions.Extensions
{
    public partial class Constants
    {
    }
}
