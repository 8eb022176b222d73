/*
 * Shows one reward card in a tooltip, with an image loaded from the web inside cardHolder and a
 * count text inside amount. SetData passes this view and the model to a presenter, and SetImage
 * and SetCount are the two setters that fill the card. Layout code reads the card's layout element
 * from the card node, while BoundingRect comes from the inner cardItemState node. All node fields
 * are found in InitializeComponents, so it must run before any setter is used.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Layouts;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView;
using BRITEVEX.PlayerProfile.Stash.Model;
using BRITEVEX.PlayerProfile.Stash.Presenter.Tooltip;
using SF.Common.Network;

namespace BRITEVEX.PlayerProfile.Stash.View.StarterKitTooltip
{
    [SceneResource("PlayersProfile/Popup/Cards/sceneCards.object")]
    public class StashDetailedTooltipRewardItemView : UIControlV3, IStashDetailedTooltipRewardItemScrollView
    {
        /// <summary>
        /// The two sizes come from different nodes: the layout element belongs to card, and the
        /// bounds belong to cardItemState inside it.
        /// </summary>
        public ILayoutElement LayoutElementInterface => _card.LayoutElementInterface;

        public Rectangle BoundingRect => _cardItemState.BoundingRect;

        public BoundsLayoutElementNode _card;
        public ControlNode _cardItemState;
        public ContainerNode _cardHolder;
        public ContainerNode _amount;
        public BitmapTextNode _txt;
        private readonly PlayerProfileStashSlotoCardsTooltipItemPresenter _presenter;
        private readonly WebImageLoader _webImageLoader;
        private WebImageNode _webImageNode;

        public StashDetailedTooltipRewardItemView(ContainerNode rootNode, IHierarchicContentManager contentManager, WebImageLoader webImageLoader, PlayerProfileStashSlotoCardsTooltipItemPresenter presenter) : base(rootNode, contentManager)
        {
            _presenter = presenter;
            _webImageLoader = webImageLoader;
        }

        public void SetImage(string url)
        {
            // Created on the first call and reused afterwards, so repeated calls only change the
            // URL of the same node.
            _webImageNode = _webImageNode ?? new WebImageNode(_sceneObject.Game, _webImageLoader, true);
            
            // The image node is attached only to an empty holder; if the holder already has any
            // child, the node is not added, but its URL is still set.
            if (_cardHolder.Children.Count == 0)
                _cardHolder.AddChild(_webImageNode);
            
            _webImageNode.Url = url;
        }

        public void SetCount(string count)
        {           
            _txt.TextLineRenderer.Text = count;
        }

        public void SetData(StashItemTooltipModel model)
        {
            _presenter.UpdateView(this, model);
        }

        protected override void InitializeComponents()
        {
            // Each lookup searches inside the node found just before it, so card must be found
            // first, then cardItemState, then its holders, then txt.
            _card = _sceneObject.FindById<BoundsLayoutElementNode>("card");
            _cardItemState = _card.FindById<ControlNode>("cardItemState");
            _cardHolder = _cardItemState.FindById<ContainerNode>("cardHolder");
            _amount = _cardItemState.FindById<ContainerNode>("amount");
            _txt = _amount.FindById<BitmapTextNode>("txt");
            
            base.InitializeComponents();
        }        
    }
}
