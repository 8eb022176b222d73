// Stand-in written from the program's callers: MultiEngine.MultiEngineReelConfigComponent is used here but not held by this program.

namespace MultiEngine
{
    public partial class MultiEngineReelConfigComponent
    {
    }
}
