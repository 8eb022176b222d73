// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI.CashSlotWelcomeCoinGrabPopup is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI
{
    public partial class CashSlotWelcomeCoinGrabPopup
    {
        public CashSlotWelcomeCoinGrabPopup() { }
        public CashSlotWelcomeCoinGrabPopup(global::Monosyne.Scene.V3.ContainerNode rootSceneObject, global::Monosyne.Content.IHierarchicContentManager contentManager) { }
        public virtual void StartAnimation(global::BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts.IShowPopupEventInfo showPopupEventInfo) { }
    }
}
