/*
 * Wraps a card-set scene loaded from the attributed resource and exposes one linear layout node
 * from it. InitializeComponents finds that node by id, and callers then add card items to it as
 * layout elements.
 */
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.UI;

namespace BRITEVEX.ShinyChallenge.Common.View.ItemsView
{
    [SceneResource("SlotoCardsVer2/Album/SetContainerShiny/sceneSCSetContainerShiny@.object",
        ScreenConstructor.ManuallyPlacedFromHierarchy)]
    public class ShinyChallengeCardsView : UIControlV3
    {
        public LinearLayoutGroupNode _placeCardsShinyItem;

        public ShinyChallengeCardsView(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public LinearLayoutGroupNode LayoutNode => _placeCardsShinyItem;

        protected override void InitializeComponents()
        {
            _placeCardsShinyItem = (LinearLayoutGroupNode)_sceneObject.FindById("placeCardsShinyItem");

            base.InitializeComponents();
        }
    }
}
