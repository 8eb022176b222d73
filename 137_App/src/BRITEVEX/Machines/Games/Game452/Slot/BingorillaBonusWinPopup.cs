// Written from the program's callers: BRITEVEX.Machines.Games.Game452.Slot.BingorillaBonusWinPopup is used here but not held by this program:
// the bingo machines' bonus win popup, a floating popup of its scene.

namespace BRITEVEX.Machines.Games.Game452.Slot
{
    public class BingorillaBonusWinPopup : global::BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common.SimpleFloatingPopup
    {
        public BingorillaBonusWinPopup(global::Monosyne.Scene.V3.ContainerNode rootSceneObject, global::Monosyne.Content.IHierarchicContentManager contentManager)
            : base(rootSceneObject, contentManager)
        {
        }
    }
}
