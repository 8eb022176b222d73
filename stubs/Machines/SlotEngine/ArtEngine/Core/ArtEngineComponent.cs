// Stand-in written from the program's callers: Machines.SlotEngine.ArtEngine.Core.ArtEngineComponent is used here but not held by this program.

namespace Machines.SlotEngine.ArtEngine.Core
{
    public partial class ArtEngineComponent
    {
    }
}
