// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game486.Slot.MysteryWinShowPopup.FortuneReelCounterFloatingPopup is used here but not held by this program. The machine's floating counter popup.

namespace BRITEVEX.Machines.Games.Game486.Slot.MysteryWinShowPopup
{
    public partial class FortuneReelCounterFloatingPopup : global::BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common.SimpleFloatingPopup
    {
        public FortuneReelCounterFloatingPopup(global::Monosyne.Scene.V3.ContainerNode rootSceneObject, global::Monosyne.Content.IHierarchicContentManager contentManager)
            : base(rootSceneObject, contentManager)
        {
        }
    }
}
