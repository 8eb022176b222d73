// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game265.Slot.BottomPanel.LovePandaFakeReelsIconEnumeratorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game265.Slot.BottomPanel
{
    public partial class LovePandaFakeReelsIconEnumeratorComponent : global::BRITEVEX.Machines.Slots.Components.IconEnumeratorComponent
    {
        public virtual global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.FakeReelsConfig Config { get; set; }
    }
}
