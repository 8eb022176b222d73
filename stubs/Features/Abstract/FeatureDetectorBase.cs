// Stand-in written from the program's callers: Features.Abstract.FeatureDetectorBase is used here but not held by this program.

namespace Features.Abstract
{
    public partial class FeatureDetectorBase
    {
    }
}
