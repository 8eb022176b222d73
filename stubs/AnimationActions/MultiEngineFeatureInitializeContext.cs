// Stand-in written from the program's callers: AnimationActions.MultiEngineFeatureInitializeContext is used here but not held by this program.

namespace AnimationActions
{
    public partial class MultiEngineFeatureInitializeContext
    {
    }
}
