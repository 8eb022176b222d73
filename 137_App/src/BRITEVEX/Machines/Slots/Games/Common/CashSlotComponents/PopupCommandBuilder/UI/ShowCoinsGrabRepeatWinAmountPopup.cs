// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI.ShowCoinsGrabRepeatWinAmountPopup is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI
{
    public partial class ShowCoinsGrabRepeatWinAmountPopup
    {
        public ShowCoinsGrabRepeatWinAmountPopup() { }
        public ShowCoinsGrabRepeatWinAmountPopup(global::Monosyne.Scene.V3.ContainerNode node, global::Monosyne.Content.IHierarchicContentManager contentManager) { }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.ReelsJackpot.ReelsJackpotWinPopupBase StartAnimation() => default;
        public virtual dynamic _sceneObject { get; set; }
    }
}
