// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game438.Slot.UnfortunateMonstersEndFreespinsPopupComponent is used here but not held by this program.
// It is the builder-driven end-of-free-spins popup component its machine configures (win/lose builders, win formatter).

namespace BRITEVEX.Machines.Games.Game438.Slot
{
    public partial class UnfortunateMonstersEndFreespinsPopupComponent : global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.EndFreespinsPopupComponent
    {
        public UnfortunateMonstersEndFreespinsPopupComponent(global::BRITEVEX.Machines.Slots.Components.PopupsComponents.EndFreespinsWithCoinsSharePopupComponentHolder componentHolder) : base(componentHolder) { }
    }
}
