/*
 * Hosts one indicated card inside a container scene and replaces it on every SetData call. Each
 * replacement is a new small view from ICardsViewFactory that matches the card's type and view
 * version.
 */
using BRITEVEX.SlotoCardsV2.API.Card;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View.External
{
    [SceneResource("SlotoCardsVer2/CardContainer/sceneSlotocardContainer.object")]
    public class ExternalIndicatedCardView : UIControlV3, IExternalCardView
    {
        public ControlNode _emptySetItem = null;

        private readonly ICardsViewFactory _cardsViewFactory;
        private IIndicatedCardView _cardView;

        public ExternalIndicatedCardView(
            ContainerNode node,
            Monosyne.Content.IHierarchicContentManager contentManager,
            ICardsViewFactory cardsViewFactory) : base(node, contentManager)
        {
            _cardsViewFactory = cardsViewFactory;
        }

        public AbstractNode RootNode => this;

        /// <summary>
        /// The previous card view is deactivated and removed from the scene before a new one is
        /// created, so only one card view stays attached. The new view is attached first and then
        /// filled with the data.
        /// </summary>
        public void SetData(IndicatedCardViewData data)
        {
            if (_cardView != null)
            {
                _cardView.SetActive(false);
                _sceneObject.RemoveChild(_cardView.Node);
            }

            _cardView = _cardsViewFactory.CreateIndicatedCardView(data.CardViewData.CardType, CardViewType.Small, data.CardViewData.ViewVersion);
            _sceneObject.AddChild(_cardView.Node);
            _cardView.SetData(data);
        }

        /// <summary>
        /// Only EmptySetItem is looked up here, and it is found under the container scene before
        /// base.InitializeComponents runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _emptySetItem = _sceneObject.FindById<ControlNode>("EmptySetItem");
            base.InitializeComponents();
        }
    }
}
