/*
 * Shows one set's cards as a pool of item views that grows to fit the largest set shown and never
 * shrinks. SetCards lists the regular cards and then the ace, makes item views until there are
 * enough, and fills or hides each one. Each item's card clicks and ask clicks are passed on with
 * their card id, and SetTradingState reaches only the visible items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.AlbumSetView;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.HeaderView;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.ItemView;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.CardsView
{
    /// <summary>
    /// A set's cards on the set screen: one item view a card (the ace card last), each card's clicks and ask clicks
    /// passed on with its card id, the trade state handed to every item.
    /// </summary>
    public abstract class AlbumSetCardsView : UIControlV3, IAlbumSetCardsView
    {
        private readonly IUIFactory _uiFactory;
        private readonly List<AlbumSetItemView> _items = new List<AlbumSetItemView>();
        private AlbumSetCardsViewData _viewData;

        protected AlbumSetCardsView(ContainerNode rootNode, IHierarchicContentManager contentManager, IUIFactory uiFactory)
            : base(rootNode, contentManager)
        {
            _uiFactory = uiFactory;
        }

        /// <summary>
        /// The no-op default handlers let the forwarding lambdas raise these events without a null
        /// check, even when nothing has subscribed.
        /// </summary>
        public event Action<int> CardClicked = _ => { };
        public event Action<int> AskCardClicked = _ => { };

        public AlbumSetHeaderView Header { get; private set; }

        public IReadOnlyList<AlbumSetItemView> Items => _items;

        public void SetHeader(AlbumSetHeaderView header) => Header = header;

        public Task<Unit> InitializeCardsView(CancellationToken token) => Task.FromResult(Unit.Nothing);

        public void SetCards(AlbumSetCardsViewData viewData, bool initial)
        {
            _viewData = viewData;
            // ToList makes a new list, so adding the ace does not change the view data's own
            // collection.
            var cards = viewData.RegularCards.ToList();
            if (viewData.AceCard != null)
                cards.Add(viewData.AceCard);

            // Example: a set of 5 regular cards and an ace needs 6 items; if 4 already exist, two
            // more are created, wired to the events and added as children.
            while (_items.Count < cards.Count)
            {
                var item = _uiFactory.CreateAndInitialize<AlbumSetItemView>();
                item.CardClicked += id => CardClicked(id);
                item.AskButtonClicked += id => AskCardClicked(id);
                AddChild(item);
                _items.Add(item);
            }

            // Items beyond the card count are kept but hidden. For example, 8 items for 6 cards
            // leaves the last two invisible, still holding their old data.
            for (var i = 0; i < _items.Count; i++)
            {
                _items[i].Visible = i < cards.Count;
                if (i < cards.Count)
                    _items[i].SetData(cards[i]);
            }
        }

        public Task StartCardTransition() => Task.CompletedTask;

        public void SetTradingState(AlbumSetItemTradeViewData tradeViewData, IReadOnlyList<int> requestedCardIds)
        {
            // The requestedCardIds argument replaces the list inside tradeViewData; the state and
            // cooldown are kept as given.
            var data = new AlbumSetItemTradeViewData(tradeViewData.TradeViewState, tradeViewData.Cooldown, requestedCardIds);
            foreach (var item in _items.Where(item => item.Visible))
                item.SetTradingState(data);
        }
    }
}
