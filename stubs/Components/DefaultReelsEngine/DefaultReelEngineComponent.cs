// Stand-in written from the program's callers: Components.DefaultReelsEngine.DefaultReelEngineComponent is used here but not held by this program.

namespace Components.DefaultReelsEngine
{
    public partial class DefaultReelEngineComponent
    {
    }
}
