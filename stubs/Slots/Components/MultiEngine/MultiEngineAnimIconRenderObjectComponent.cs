// Stand-in written from the program's callers: Slots.Components.MultiEngine.MultiEngineAnimIconRenderObjectComponent is used here but not held by this program.

namespace Slots.Components.MultiEngine
{
    public partial class MultiEngineAnimIconRenderObjectComponent
    {
    }
}
