// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game466.Slot.AnimationComponents.OpenSesameEndFreeSpinsPopupComponent is used here but not held by this program.
// It is the builder-driven end-of-free-spins popup component its machine configures (win/lose builders, win formatter).

namespace BRITEVEX.Machines.Games.Game466.Slot.AnimationComponents
{
    public partial class OpenSesameEndFreeSpinsPopupComponent : global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.EndFreespinsPopupComponent
    {
        public OpenSesameEndFreeSpinsPopupComponent(global::BRITEVEX.Machines.Slots.Components.PopupsComponents.EndFreespinsWithCoinsSharePopupComponentHolder componentHolder) : base(componentHolder) { }
    }
}
