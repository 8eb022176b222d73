// Stand-in written from the program's callers: AnimationActions.IActionFeatureContext is used here but not held by this program.

namespace AnimationActions
{
    public partial interface IActionFeatureContext
    {
    }
}
