// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game400.Slot.Animations.FuHaiPopup is used here but not held by this program. The machine's floating popup.

namespace BRITEVEX.Machines.Games.Game400.Slot.Animations
{
    public partial class FuHaiPopup : global::BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common.SimpleFloatingPopup
    {
        public FuHaiPopup(global::Monosyne.Scene.V3.ContainerNode rootSceneObject, global::Monosyne.Content.IHierarchicContentManager contentManager)
            : base(rootSceneObject, contentManager)
        {
        }
    }
}
