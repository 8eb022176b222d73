// Stand-in written from the program's callers: Slot.ReelsEngine.MightySilverbackReelEngineComponent is used here but not held by this program.

namespace Slot.ReelsEngine
{
    public partial class MightySilverbackReelEngineComponent
    {
    }
}
