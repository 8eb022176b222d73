/*
 * Shows one row of a scrolling list that holds up to two card views, one per placeholder node. The
 * constructor creates a CardView for each placeholder and keeps them in order. SetData fills the
 * views from the row's item list, hides views that have no item, and rewires their events. The row
 * passes each card's increase, decrease and initialized events on as its own events, so listeners
 * subscribe once per row instead of once per card.
 */
using System;
using System.Collections.Generic;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.UI.ModelView.V3;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View
{
    [SceneResource("WheelOfStarsVer2/CardsSelectionScreen/sceneSetCards.object", ScreenConstructor.V3, SceneVersion.V3)]
    public class CardsSetView : ScrollItemNode, IDataView<CardSetViewData>
    {
        /// <summary>
        /// Kept in placeholder order, so index i shows ItemsData[i].
        /// </summary>
        private readonly List<CardView> _cardViews;

        public ContainerNode _cardPlace1;

        #region CardDelegates

        public event Action<ICardView, ICardViewData> CardsDecreased = delegate(ICardView c, ICardViewData i) { };

        public event Action<ICardView, ICardViewData> CardsIncreased = delegate(ICardView c, ICardViewData i) { };

        #endregion

        public CardsSetView(AbstractNode node,
            IHierarchicContentManager contentManager,
            IUIFactory uiFactory)
            : base(node, contentManager)
        {
            // Both placeholders must already be set when the constructor body runs, since the card
            // views are added to them here.
            var cardHolders = new[]
            {
                _cardPlace0,
                _cardPlace1
            };

            _cardViews = new List<CardView>();

            foreach (var cardHolder in cardHolders)
            {
                var cardView = uiFactory.CreateAndInitialize<CardView>();

                cardHolder.AddChild(cardView);

                _cardViews.Add(cardView);
            }
        }

        public IReadOnlyList<ICardView> CardViews => _cardViews;

        public event Action<ICardView, ICardViewData> CardsInitialized = delegate { };

        public BoundsLayoutElementNode _twoCards;
        public ContainerNode _cardPlace0;

        private void OnIncreased(ICardView cardView, ICardViewData cardData)
        {
            CardsIncreased(cardView, cardData);
        }

        private void OnDecreased(ICardView cardView, ICardViewData cardData)
        {
            CardsDecreased(cardView, cardData);
        }

        private void OnInitialized(ICardView cardView, ICardViewData cardData)
        {
            CardsInitialized(cardView, cardData);
        }

        /// <summary>
        /// The row is rebuilt entirely from the model each time, so a reused row shows only the
        /// cards of its latest model.
        /// </summary>
        public void SetData(CardSetViewData model, int tag)
        {
            InitCards(model);
        }

        private void InitCards(CardSetViewData data)
        {
            for (var i = 0; i < _cardViews.Count; i++)
            {
                var cardView = _cardViews[i];

                // With one item, the first view shows it and the second is hidden; any items past
                // the second are not shown.
                if (i < data.ItemsData.Count)
                {
                    cardView.SetActive(true);
                    var cardData = data.ItemsData[i];
                    // Removing the handler before adding it means repeated SetData calls leave
                    // exactly one OnInitialized handler per view.
                    cardView.CardsInitialized -= OnInitialized;
                    cardView.CardsInitialized += OnInitialized;

                    cardView.SetData(cardData);
                }
                else
                {
                    cardView.SetActive(false);
                }
            }

            // Removing and then adding again keeps exactly one increase and one decrease handler
            // on each view, hidden views included, however often the row is rebound.
            UnSubscribe();
            Subscribe();
        }

        private void Subscribe()
        {
            _cardViews.Each(c => { c.CardsIncreased += OnIncreased; });
            _cardViews.Each(c => { c.CardsDecreased += OnDecreased; });
        }
        private void UnSubscribe()
        {
            _cardViews.Each(c => { c.CardsIncreased -= OnIncreased; });
            _cardViews.Each(c => { c.CardsDecreased -= OnDecreased; });
        }

        /// <summary>
        /// Detaches every handler the row added to its card views before the base disposal.
        /// </summary>
        public override void Dispose()
        {
            _cardViews.Each(c => { c.CardsInitialized -= OnInitialized; });
            UnSubscribe();
            base.Dispose();
        }

        protected override void InitializeComponents()
        {
            _twoCards = SceneObject.FindById<BoundsLayoutElementNode>("twoCards");
            _cardPlace1 = _twoCards.FindById<ContainerNode>("cardPlace1");
            _cardPlace0 = _twoCards.FindById<ContainerNode>("cardPlace0");
            base.InitializeComponents();
        }
    }
}
