// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game407.Slot.BottomPanel.BottomPanelExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game407.Slot.BottomPanel
{
    public static partial class BottomPanelExtensions
    {
        public static void Remove(this global::BRITEVEX.Machines.Slots.Info.FeatureManager.MultiDefaultSlotWithFeatureManagerComponents self, global::System.Type arg0) { }
    }
}
