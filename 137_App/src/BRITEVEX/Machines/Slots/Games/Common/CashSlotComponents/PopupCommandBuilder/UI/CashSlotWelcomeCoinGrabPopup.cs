// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI.CashSlotWelcomeCoinGrabPopup is used here but not held by this program. The cash slot's floating coin-grab welcome popup.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI
{
    public partial class CashSlotWelcomeCoinGrabPopup : global::BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common.SimpleFloatingPopup
    {
        public CashSlotWelcomeCoinGrabPopup(global::Monosyne.Scene.V3.ContainerNode rootSceneObject, global::Monosyne.Content.IHierarchicContentManager contentManager)
            : base(rootSceneObject, contentManager)
        {
        }
    }
}
