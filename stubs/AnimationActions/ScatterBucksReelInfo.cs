// Stand-in written from the program's callers: AnimationActions.ScatterBucksReelInfo is used here but not held by this program.

namespace AnimationActions
{
    public partial class ScatterBucksReelInfo
    {
    }
}
