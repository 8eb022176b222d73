// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common.SimpleFloatingWithTextPopup is used here but not held by this program. A floating popup with a text field (the show-popup commands start and share it as any floating popup).

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common
{
    public partial class SimpleFloatingWithTextPopup : SimpleFloatingPopup
    {
        public SimpleFloatingWithTextPopup(global::Monosyne.Scene.V3.ContainerNode rootSceneObject, global::Monosyne.Content.IHierarchicContentManager contentManager)
            : base(rootSceneObject, contentManager)
        {
        }

        /// <summary>The win the popup shows.</summary>
        public double TotalWin { get; private set; }

        public virtual SimpleFloatingWithTextPopup WithTotalWin(double totalWin)
        {
            TotalWin = totalWin;
            return this;
        }
    }
}
