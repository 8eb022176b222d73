// Stand-in: machine 442's own rapid-fire win popup is not in the tree; the plain floating popup.
namespace BRITEVEX.Machines.Games.Game442.Bonus.RapidFire.Popup
{
    public class RapidFireMiniGameWinPopup : global::BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common.SimpleFloatingPopup
    {
        public RapidFireMiniGameWinPopup(global::Monosyne.Scene.V3.ContainerNode rootSceneObject, global::Monosyne.Content.IHierarchicContentManager contentManager)
            : base(rootSceneObject, contentManager)
        {
        }
    }
}
