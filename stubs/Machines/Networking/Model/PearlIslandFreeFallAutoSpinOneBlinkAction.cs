// Stand-in written from the program's callers: Machines.Networking.Model.PearlIslandFreeFallAutoSpinOneBlinkAction is used here but not held by this program.

namespace Machines.Networking.Model
{
    public partial class PearlIslandFreeFallAutoSpinOneBlinkAction
    {
        public PearlIslandFreeFallAutoSpinOneBlinkAction() { }
        public PearlIslandFreeFallAutoSpinOneBlinkAction(dynamic reelEngine, dynamic viewReels, dynamic winLines, dynamic lineModel, dynamic lineRenderObject, dynamic freeSpinConfig, global::Monosyne.Scene.V3.SoundPlayerNode arg6, dynamic fsSound) { }
    }
}
