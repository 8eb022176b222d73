/*
 * Builds one presentation item for a completed set. It creates a web image node that loads the
 * set's logo URL within the given scene game, and places it in the icon placeholder of a newly
 * created ClansSetCompletedSetItemView.
 */
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Component.SetsPresentation.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Component.SetsPresentation.Factory
{
    internal class ClansSetCompletedSetsItemFactory : IClansSetCompletedSetsItemFactory
    {
        private readonly IUIFactory _uiFactory;
        private readonly IWebImageLoader _webImageLoader;

        //========================================

        public ClansSetCompletedSetsItemFactory(IUIFactory uiFactory,
            IWebImageLoader webImageLoader)
        {
            _uiFactory = uiFactory;
            _webImageLoader = webImageLoader;
        }

        //========================================

        #region IClansSetCompletedSetsItemFactory

        public IMultipleItemsPresentationItem CreateItem(SetCompletionInfo setInfo, Game sceneGame)
        {
            var cardBorderImage = new WebImageNode(sceneGame, _webImageLoader, true);
            cardBorderImage.Url = setInfo.LogoUrl;

            var itemView = _uiFactory.Create<ClansSetCompletedSetItemView, SceneResourceAttribute>(true, null);

            itemView.SetIconNode(cardBorderImage);

            return itemView;
        }

        #endregion
    }
}
