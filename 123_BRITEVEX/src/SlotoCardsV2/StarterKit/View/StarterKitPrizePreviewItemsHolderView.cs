/*
 * Wraps the scene's linear layout group that holds prize cards; PlaceCards exposes it so SetCards
 * can clear it and add card views as layout elements.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.Utils.Views;
using SF.Common.UI;
using SF.Common.UI.Controls;
using UIControlV3 = SF.Common.UI.UIControlV3;

namespace BRITEVEX.SlotoCardsV2.StarterKit.View
{
    [SceneResource("SlotoCardsVer2/StarterKit/Cards/scenePlaceCards.object", ScreenConstructor.Classic, SceneVersion.Ver2)]
    public class StarterKitPrizePreviewItemsHolderView : UIControlV3
    {
	    public LinearLayoutGroupNode _placeCards;

        public StarterKitPrizePreviewItemsHolderView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        /// <summary>
        /// Null until InitializeComponents has found the group.
        /// </summary>
        public LinearLayoutGroupNode PlaceCards => _placeCards;

        protected override void InitializeComponents()
        {
            _placeCards = _sceneObject.FindById<LinearLayoutGroupNode>("placeCards");
            base.InitializeComponents();
        }
    }
}
