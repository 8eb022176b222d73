// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Game352.Slot.Popups.PearlIslandFeatureJackpotPopup is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.Popups
{
    public partial class PearlIslandFeatureJackpotPopup
    {
        public virtual dynamic GetShowPopupAction() => default;
        public virtual global::Monosyne.Scene.V3.ContainerNode Parent { get; set; }
        public virtual dynamic WaitForBackButtonPressAction { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Game352.Slot.Popups.PearlIslandFeatureJackpotPopup WithParams(double winAmount, bool isGiant) => default;
    }
}
