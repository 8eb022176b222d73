// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.AutoSpinNoWinLineAction is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public partial class AutoSpinNoWinLineAction
    {
        public AutoSpinNoWinLineAction() { }
        public AutoSpinNoWinLineAction(dynamic reelEngine, dynamic viewReels, dynamic winLines, dynamic lineModel, dynamic lineRenderObject, dynamic freeSpinConfig, dynamic arg6, global::Monosyne.Scene.V3.SoundPlayerNode fsSound) { }
    }
}
