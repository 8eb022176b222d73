// Stand-in written from the program's callers: AnimationActions.IFeatureBuilderViewInfo is used here but not held by this program.

namespace AnimationActions
{
    public partial interface IFeatureBuilderViewInfo
    {
    }
}
