// Stand-in written from the program's callers: Monosyne.Core.FeatureSetBase is used here but not held by this program.

namespace Monosyne.Core
{
    public partial class FeatureSetBase
    {
    }
}
