// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game486.Slot.MysteryWinShowPopup.HighLifeDiamondsMysteryPopup is used here but not held by this program. The machine's floating mystery-win popup.

namespace BRITEVEX.Machines.Games.Game486.Slot.MysteryWinShowPopup
{
    public partial class HighLifeDiamondsMysteryPopup : global::BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common.SimpleFloatingPopup
    {
        public HighLifeDiamondsMysteryPopup(global::Monosyne.Scene.V3.ContainerNode rootSceneObject, global::Monosyne.Content.IHierarchicContentManager contentManager)
            : base(rootSceneObject, contentManager)
        {
        }
    }
}
