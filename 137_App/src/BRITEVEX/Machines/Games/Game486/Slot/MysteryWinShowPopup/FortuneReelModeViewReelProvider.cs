// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game486.Slot.MysteryWinShowPopup.FortuneReelModeViewReelProvider is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game486.Slot.MysteryWinShowPopup
{
    public partial class FortuneReelModeViewReelProvider
    {
        public FortuneReelModeViewReelProvider() { }
        public FortuneReelModeViewReelProvider(global::System.Collections.Generic.Dictionary<int, int> tallIconsMapping) { }
    }
}
