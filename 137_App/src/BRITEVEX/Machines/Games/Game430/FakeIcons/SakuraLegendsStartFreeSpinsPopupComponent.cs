// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game430.FakeIcons.SakuraLegendsStartFreeSpinsPopupComponent is used here but not held by this program.
// It is the builder-driven start-of-free-spins popup component its machine configures (start and retrigger builders).

namespace BRITEVEX.Machines.Games.Game430.FakeIcons
{
    public partial class SakuraLegendsStartFreeSpinsPopupComponent : global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinsPopupComponent
    {
        public SakuraLegendsStartFreeSpinsPopupComponent(global::SF.Common.View.IOverlayFactory loadingOverlayFactory) : base(loadingOverlayFactory) { }
    }
}
