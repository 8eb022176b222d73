// Stand-in written from the program's callers: Machines.Networking.Model.PearlIslandFreeFallFreeSpinOneBlinkLineAction is used here but not held by this program.

namespace Machines.Networking.Model
{
    public partial class PearlIslandFreeFallFreeSpinOneBlinkLineAction
    {
        public PearlIslandFreeFallFreeSpinOneBlinkLineAction() { }
        public PearlIslandFreeFallFreeSpinOneBlinkLineAction(dynamic reelEngine, dynamic viewReels, dynamic winLines, dynamic lineModel, dynamic lineRenderObject, global::ReelsEngine.BaseGame.Config.ISpinConfig config, dynamic arg6, dynamic fsSound) { }
    }
}
