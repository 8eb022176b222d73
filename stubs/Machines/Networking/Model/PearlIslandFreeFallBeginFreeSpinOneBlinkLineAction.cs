// Stand-in written from the program's callers: Machines.Networking.Model.PearlIslandFreeFallBeginFreeSpinOneBlinkLineAction is used here but not held by this program.

namespace Machines.Networking.Model
{
    public partial class PearlIslandFreeFallBeginFreeSpinOneBlinkLineAction
    {
        public PearlIslandFreeFallBeginFreeSpinOneBlinkLineAction() { }
        public PearlIslandFreeFallBeginFreeSpinOneBlinkLineAction(dynamic reelEngine, dynamic viewReels, dynamic winLines, dynamic lineModel, dynamic lineRenderObject, dynamic freeSpinConfig, string arg6, dynamic arg7, dynamic arg8, dynamic scatterIcons) { }
    }
}
