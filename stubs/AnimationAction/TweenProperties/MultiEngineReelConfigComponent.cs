// Stand-in written from the program's callers: AnimationAction.TweenProperties.MultiEngineReelConfigComponent is used here but not held by this program.

namespace AnimationAction.TweenProperties
{
    public partial class MultiEngineReelConfigComponent
    {
    }
}
