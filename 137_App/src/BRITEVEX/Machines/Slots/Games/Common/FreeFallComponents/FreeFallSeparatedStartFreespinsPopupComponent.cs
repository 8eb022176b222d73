// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.FreeFallSeparatedStartFreespinsPopupComponent is used here but not held by this program.
// Machine 352 puts it in the default start free-spins popup's place, so it is of that kind (a separated one, as its name says).

namespace BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents
{
    public partial class FreeFallSeparatedStartFreespinsPopupComponent : global::BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup.SeparatedStartFreespinsPopupComponent
    {
        public FreeFallSeparatedStartFreespinsPopupComponent(global::SF.Common.View.IOverlayFactory loadingOverlayFactory) : base(loadingOverlayFactory) { }
    }
}
