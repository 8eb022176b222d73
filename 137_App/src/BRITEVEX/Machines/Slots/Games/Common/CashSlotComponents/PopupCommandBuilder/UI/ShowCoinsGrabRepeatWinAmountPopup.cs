// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI.ShowCoinsGrabRepeatWinAmountPopup is used here but not held by this program. A reels-jackpot win popup showing the coin grab's repeat win amount.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI
{
    public partial class ShowCoinsGrabRepeatWinAmountPopup : global::BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.ReelsJackpot.ReelsJackpotWinPopupBase
    {
        public ShowCoinsGrabRepeatWinAmountPopup(global::Monosyne.Scene.V3.ContainerNode rootSceneObject, global::Monosyne.Content.IHierarchicContentManager contentManager)
            : base(rootSceneObject, contentManager)
        {
        }
    }
}
