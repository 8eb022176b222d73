// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.AutoSpinNoWinLineWildsAction is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public partial class AutoSpinNoWinLineWildsAction
    {
        public AutoSpinNoWinLineWildsAction() { }
        public AutoSpinNoWinLineWildsAction(dynamic reelEngine, dynamic viewReels, dynamic winLines, dynamic lineModel, dynamic lineRenderObject, dynamic freeSpinConfig, dynamic arg6, global::Monosyne.Scene.V3.SoundPlayerNode fsSound, global::System.Collections.Generic.List<int> wildIcons, string arg9, global::System.Collections.Generic.List<int> playedNonWilds) { }
    }
}
