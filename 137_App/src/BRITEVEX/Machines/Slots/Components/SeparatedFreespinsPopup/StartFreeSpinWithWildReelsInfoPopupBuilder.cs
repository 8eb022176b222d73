// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup.StartFreeSpinWithWildReelsInfoPopupBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup
{
    public partial class StartFreeSpinWithWildReelsInfoPopupBuilder
    {
        public StartFreeSpinWithWildReelsInfoPopupBuilder() { }
        public StartFreeSpinWithWildReelsInfoPopupBuilder(global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder arg0, global::System.Collections.Generic.KeyValuePair<int, string>[] wildCounterByFreeSpinMode, bool arg2) { }
    }
}
