// Stand-in written from the program's callers: Slots.Components.DefaultReelsEngine.DefaultMultiEngineReelEngineComponent is used here but not held by this program.

namespace Slots.Components.DefaultReelsEngine
{
    public partial class DefaultMultiEngineReelEngineComponent
    {
    }
}
