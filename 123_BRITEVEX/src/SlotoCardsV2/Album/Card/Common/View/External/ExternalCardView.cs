/*
 * Hosts a single small card view inside a container scene and replaces that view whenever new card
 * data arrives. SetData removes any previous card view, asks the factory for a view matching the
 * card type and view version, attaches the new view's node under this scene object, and then
 * passes the data to it. InitializeComponents looks up the empty-set node before base
 * initialization.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.API.Card;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory;


namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View.External
{
    [SceneResource("SlotoCardsVer2/CardContainer/sceneSlotocardContainer.object", ScreenConstructor.Viper, SceneVersion.V1)]
    public class ExternalCardView : UIControlV3, IExternalCardView, IDisposable
    {
        private readonly ICardsViewFactory _cardsViewFactory;
        private ICardView _cardView;

        public ControlNode _emptySetItem;
        public AbstractNode RootNode => this;

        public ExternalCardView(ContainerNode node, IHierarchicContentManager contentManager, ICardsViewFactory cardsViewFactory) 
            : base(node, contentManager)
        {
            _cardsViewFactory = cardsViewFactory;
        }
        
        public void SetData(CardViewData data)
        {
            // The old view is hidden first and then removed in Dispose mode, so only one card view
            // is attached at a time.
            if (_cardView != null) 
            {
                _cardView.SetActive(false);
                _sceneObject.RemoveChild(_cardView.Node, ComponentRemoveMode.Dispose);
            }
            // A new view is built on every call, even when the card type and version have not
            // changed.
            _cardView = _cardsViewFactory.CreateSmallCardView(data.CardType, data.ViewVersion);
            _sceneObject.AddChild(_cardView.Node);
            // Data is applied only after the node has joined this scene object.
            _cardView.SetData(data);
        }

        protected override void InitializeComponents()
        {
            _emptySetItem = _sceneObject.FindById<ControlNode>("EmptySetItem");
            base.InitializeComponents();
        }
    }
}
