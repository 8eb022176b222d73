// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game486.Slot.MysteryWinShowPopup.FortuneReelCounterFloatingPopup is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game486.Slot.MysteryWinShowPopup
{
    public partial class FortuneReelCounterFloatingPopup
    {
    }
}
