// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI.SimpleButtonPopup is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI
{
    public partial class SimpleButtonPopup
    {
        public SimpleButtonPopup() { }
        public virtual void DoClose(global::Monosyne.Unit nothing) { }
        public SimpleButtonPopup(global::Monosyne.Scene.V3.ContainerNode rootSceneObject, global::Monosyne.Content.IHierarchicContentManager contentManager, string arg2) { }
        public virtual void StartAnimation(global::BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts.IShowPopupEventInfo showPopupEventInfo) { }
        public virtual dynamic _sceneObject { get; set; }
        public virtual dynamic buttonNode { get; set; }
    }
}
