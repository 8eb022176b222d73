/*
 * Builds and refreshes the scrolling card grid of one set, five cards per row, plus the header
 * above it. UpdateScroll turns a SetViewModel into a flat item array in which full rows of spacer
 * items separate the card rows. The first call lazily creates the table and its slider inside the
 * two containers passed to the constructor. Card clicks and ask clicks from the card views come
 * back out through the CardClicked and SetCardAskClicked events. SetHeader must be called before
 * UpdateHeader, and UpdateScroll before ScrollInvalidate.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.Shared.Collectibles.UI.Card;
using BRITEVEX.Shared.Collectibles.ViewModel;
using BRITEVEX.Shared.Common;
using BRITEVEX.Shared.Gifts.View.FriendsPicker;
using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.TextResources;

namespace BRITEVEX.SlotoCards.Set.UI
{
    public class RegularSetView : IDisposable
    {
        /// <summary>
        /// Column count of the table. It also sets how many spacer items form one separator row, so
        /// that a separator fills a whole row.
        /// </summary>
        private const int ItemsInRow = 5;
        private const int DefaultCardCountInSet = 10;

        private readonly UIFactory _uiFactory;
        private readonly Game _game;
        private readonly ContainerNode _placeItem;
        private readonly ContainerNode _setHolder;
        private readonly IHierarchicContentManager _contentManager;

        /// <summary>
        /// Collects every SmallCard the table's view factory creates. It is cleared only when the
        /// table is built.
        /// </summary>
        private readonly List<SmallCard> _setItems = new List<SmallCard>(DefaultCardCountInSet);

        /// <summary>
        /// One shared spacer item. The same instance fills every separator slot in the item array.
        /// </summary>
        private readonly MarginListItemNode.Size _verticalSeparator;

        private TableNode _scroll;
        private ISlotoCardsSetHeader _header;

        /// <summary>
        /// Starts with empty handlers, so raising the event needs no null check.
        /// </summary>
        public event Action<CardViewModel> CardClicked = a => { };
        public event Action<IAskedCardView, CardViewModel> SetCardAskClicked = (a, b) => { };

        public RegularSetView(Game game, UIFactory uiFactory, IHierarchicContentManager contentManager,
            ContainerNode placeItem, ContainerNode setHolder, Size separatorSize)
        {
            _game = game;
            _uiFactory = uiFactory;
            _contentManager = contentManager;
            _placeItem = placeItem;
            _setHolder = setHolder;
            _verticalSeparator = new MarginListItemNode.Size(separatorSize);
        }

        public void Dispose()
        {
            // Clears the containers that AddScroll filled, which drops the table and the slider.
            _placeItem.RemoveAllChildren();
            _setHolder.RemoveAllChildren();
            _header?.Dispose();
        }

        public void SetHeader(ISlotoCardsSetHeader header, ContainerNode container)
        {
            _header = header;
            header.WithPlaceHolder(container);
        }

        public void UpdateHeader(SetModel setModel)
        {
            // Throws when SetHeader has not been called before this method.
            if (_header == null)
            {
                throw new InvalidOperationException(
                    "_header is null! Use WithHeader() method when initializing Set Popup!");
            }

            _header.UpdateData(setModel);
        }

        public void ScrollInvalidate()
        {
            // Throws a NullReferenceException if UpdateScroll has never built the table.
            _scroll.DataModel.Invalidate(0);
        }

        public void SetActive(bool active)
        {
            if (_scroll != null)
            {
                _scroll.Hidden = !active;
            }

            _header?.SetActive(active);
        }

        public void UpdateScroll(SetViewModel setViewModel)
        {
            var cardsInSet = setViewModel.Model.Cards.Length;
            // Counts one separator row after every full row except the last, times five items per
            // row. For 12 cards: (12 - 1) / 5 = 2 rows, 2 * 5 = 10 spacers, so 22 items in all.
            // For 5 cards it gives 0, and for 0 cards -1 / 5 truncates to 0.
            var separatorLinesWithinSet = (cardsInSet - 1) / ItemsInRow * ItemsInRow; //between, not around
            var itemsWillBeInScroll = cardsInSet + separatorLinesWithinSet;

            var result = new object[itemsWillBeInScroll];
            var realIndex = 0;
            // Each step may write five spacers first and then writes one card, so realIndex moves
            // ahead of i. In the 12-card case the spacers land before cards 5 and 10.
            for (var i = 0; i < cardsInSet; i++)
            {
                realIndex = AddVerticalSeparatorIfNeeded(result, realIndex, i);
                realIndex = AddCardViewModelToScroll(setViewModel, result, realIndex, i);
            }

            EnsureCardsTable();
            // Replaces the whole data model. The wrapped model places the flat array into rows of
            // five, which is why each separator needs exactly five spacers.
            _scroll.DataModel = new WrappedListModel<object>(result, ItemsInRow);
        }

        private void EnsureCardsTable()
        {
            if (_scroll == null)
            {
                _scroll = AddScroll();
            }
        }

        private TableNode AddScroll()
        {
            // Maps each item type to its view: CardViewModel items get wrapped SmallCard views,
            // and the spacer item gets an empty MarginListItemNode.
            var dataViewBind = new DataViewBindingEx();
            _setItems.Clear();
            dataViewBind.Bind<CardViewModel, UIControlListItemWrapper<SmallCard, CardViewModel>>();
            dataViewBind.RegisterViewFactory<UIControlListItemWrapper<SmallCard, CardViewModel>>(
                () =>
                {
                    var newSetItem = new SmallCard(_game, _uiFactory);

                    // Clears any earlier ask subscribers before adding this card's own handler, so
                    // the card reports one ask click per click.
                    newSetItem.View.ResetClickedAskSubcribers();
                    newSetItem.View.AskClicked +=
                        viewModel => AskClicked(newSetItem, viewModel);
                    _setItems.Add(newSetItem);
                    return new UIControlListItemWrapper<SmallCard, CardViewModel>(newSetItem);
                });

            dataViewBind.Bind<MarginListItemNode.Size, MarginListItemNode>();
            dataViewBind.RegisterViewFactory<MarginListItemNode>(
                () => new MarginListItemNode(new ContainerNode(_game, 0)));

            // Prepares views ahead of use: ten card views, which match the default set size, and
            // eight spacer views.
            dataViewBind.PreCacheItem<UIControlListItemWrapper<SmallCard, CardViewModel>>(DefaultCardCountInSet);
            dataViewBind.PreCacheItem<MarginListItemNode>(8);
            // The table takes the size of the card container and the slider takes the size of the
            // set holder. Both are initialized before they are added to their containers.
            var table = ModelViewUtils.CreateTableNode(_game, dataViewBind, _placeItem.BoundingRect.Size(), ItemsInRow);
            var slider = MvcUtils.CreateSliderForScroll(_uiFactory, table, _setHolder.BoundingRect.Size(), _contentManager);
            table.Initialize();
            slider.Initialize();
            _placeItem.AddChild(table);
            _setHolder.AddChild(slider);
            return table;
        }

        private void AskClicked(IAskedCardView view, CardViewModel cardViewModel)
        {
            SetCardAskClicked(view, cardViewModel);
        }

        private int AddVerticalSeparatorIfNeeded(object[] result, int realIndex, int i)
        {
            // True only for the first card of each row after the first, that is for i = 5, 10, 15
            // and so on.
            if (i % ItemsInRow == 0 && i / ItemsInRow > 0)
            {
                for (var j = 0; j < ItemsInRow; j++)
                {
                    result[realIndex] = _verticalSeparator;
                    realIndex++;
                }
            }
            return realIndex;
        }

        private int AddCardViewModelToScroll(SetViewModel setViewModel, object[] result, int realIndex, int i)
        {
            var cardViewModel = setViewModel.CardViewModels[i];
            // Removes earlier Clicked handlers first. Otherwise every UpdateScroll call on the
            // same view model would add one more CardClicked raise per click.
            cardViewModel.ResetClicked();
            cardViewModel.Clicked += () => CardClicked(cardViewModel);
            result[realIndex] = cardViewModel;
            realIndex++;
            return realIndex;
        }
    }
}
