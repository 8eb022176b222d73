// Stand-in written from the program's callers: Segmentation.API.IFeatureProvider is used here but not held by this program.

namespace Segmentation.API
{
    public partial interface IFeatureProvider
    {
    }
}
