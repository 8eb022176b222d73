// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common.SimpleFloatingWithTextPopup is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common
{
    public partial class SimpleFloatingWithTextPopup
    {
        public SimpleFloatingWithTextPopup() { }
        public SimpleFloatingWithTextPopup(global::Monosyne.Scene.V3.ContainerNode node, global::Monosyne.Content.IHierarchicContentManager contentManager) { }
        public virtual void StartAnimation(global::BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts.IShowPopupEventInfo arg0) { }
        public virtual dynamic _sceneObject { get; set; }
    }
}
