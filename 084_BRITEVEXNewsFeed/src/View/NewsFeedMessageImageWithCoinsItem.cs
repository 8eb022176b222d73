/*
 * Extends the image item with a coins display. AddCoinsContainer adds the coins view to the image
 * container and positions it. SetData passes the coin amount to that view only when a container
 * has been added and the model is a NewsFeedBundleInAppItemModel. It then calls the base method,
 * which raises ModelUpdated.
 */
using BRITEVEX.InApp.API.View;
using BRITEVEX.NewsFeed.Model;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne;
using SF.Common.Network;
using BRITEVEX.DynamicFont.API;
using BRITEVEX.Localization.API.PluralText;

namespace BRITEVEX.NewsFeed.View
{
    public class NewsFeedMessageImageWithCoinsItem : NewsFeedMessageImageItem
    {
        IInAppCoinsContainerItem _coinsContainer;
        double _coinsAmount;

        public NewsFeedMessageImageWithCoinsItem(ContainerNode rootNode, IHierarchicContentManager contentManager, WebImageLoader webImageLoader, IPluralTextResolver textResolver, IDynamicFontBuilder fontBuilder) : 
            base(rootNode, contentManager, webImageLoader, textResolver, fontBuilder) { }

        /// <summary>
        /// If no container was added, or the model is a different type, the amount is not updated
        /// and the view keeps its previous value.
        /// </summary>
        public override void SetData(NewsFeedImageInAppItemModel model, int tag)
        {
            if (_coinsContainer != null)
            {
                var withCoinsItemModel = model as NewsFeedBundleInAppItemModel;
                if (withCoinsItemModel != null)
                {
                    _coinsAmount = withCoinsItemModel.CoinsAmount;
                    _coinsContainer.SetCoinsAmount(_coinsAmount);
                }
            }
            base.SetData(model, tag);
        }

        public void AddCoinsContainer(IInAppCoinsContainerItem coinsContainer)
        {
            _coinsContainer = coinsContainer;
            SetCoinsContainerItemPosition(coinsContainer);
            _newsItemContainer.AddChild(coinsContainer.View);
        }
        
        /// <summary>
        /// Centers the view horizontally and puts its vertical center at 60% of the container
        /// height. For a 400x300 container and a 100x40 view, the position is (150, 180 - 20 =
        /// 160).
        /// </summary>
        private void SetCoinsContainerItemPosition(IInAppCoinsContainerItem coinsContainerItem)
        {
            coinsContainerItem.View.TransformModel.Position = new Vector2D(_newsItemContainer.BoundingRect.Width / 2 - coinsContainerItem.View.BoundingRect.Width / 2,
                                                                        (int)(_newsItemContainer.BoundingRect.Height * 0.6) - coinsContainerItem.View.BoundingRect.Height / 2);
        }
    }
}
