/*
 * Shows the sets in a scrollable table with a slider and tracks one selected card across all set
 * rows. The table builds rows through a view factory, and each new row is subscribed to card
 * clicks and given the current selection. Each row is also kept in a list, so later selection
 * changes reach every row. Initialize must run before any selection happens. Dispose releases the
 * table and removes the row subscriptions.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI.ModelView;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.CommonViews.Scroll.Factory;
using BRITEVEX.SlotoCardsV2.WallTrade.Model;
using BRITEVEX.SlotoCardsV2.WallTrade.View;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Presenter.Component {
    public class SlotoCardsWallAskScrollComponent : ISlotoCardsWallAskScrollComponent, IDisposable {
        private readonly IUIFactory _uiFactory;
        private readonly ITableNodeFactory _tableNodeFactory;

        private ISlotoCardsWallAskScrollViewControls _viewControls;
        private TableNode _tableNode;

        public int SelectedCardId { get; private set; }
        /// <summary>
        /// Starts with an empty delegate so it can be raised without a null check.
        /// </summary>
        public event Action OnCardSelected = delegate { };
        
        /// <summary>
        /// Every row the factory has created, not only those on screen; used to broadcast the
        /// selection and to unsubscribe on dispose.
        /// </summary>
        private readonly List<SlotoCardsTradeArenaItem> _setItems = new List<SlotoCardsTradeArenaItem>();

        public SlotoCardsWallAskScrollComponent(
            IUIFactory uiFactory,
            ITableNodeFactory tableNodeFactory) {
            _uiFactory = uiFactory;
            _tableNodeFactory = tableNodeFactory;
        }

        public void Initialize(ISlotoCardsWallAskScrollViewControls viewControls,
            SlotoCardsWallAskSetModel[] sets) {
            _viewControls = viewControls;
            var dataViewBinding = new DataViewResizableBindingEx();
            dataViewBinding.Bind<SlotoCardsWallAskSetModel, SlotoCardsTradeArenaItem>();
            dataViewBinding.RegisterViewFactory(SlotoCardsTradeArenaItemViewFactory);

            // The table size is taken from the sets container's bounding rectangle at this moment.
            _tableNode = _tableNodeFactory.Create((IDataViewBinding)dataViewBinding, _viewControls.SetsContainer.BoundingRect.Size());
            _tableNode.DataModel = new WrappedListModel < SlotoCardsWallAskSetModel >(sets);
            _tableNode.Initialize();

            AddSliderToScroll(_viewControls.GetContentManager, _tableNode, _viewControls.ScrollBarContainer);
            _viewControls.SetsContainer.AddChild(_tableNode);
        }

        private void AddSliderToScroll(Monosyne.Content.IContentManager sliderContentManager, TableNode scroll, ContainerNode scrollBarContainer) {
            var slider = (SlotoCardsTradeArenaSliderContainer) MvcUtils.CreateSliderForScroll<SlotoCardsTradeArenaSliderContainer, SlotoCardsTradeArenaSlider>(
                _uiFactory, scroll, scrollBarContainer.BoundingRect.Size(), sliderContentManager);
            slider.Initialize();
            scrollBarContainer.AddChild(slider);
        }

        private SlotoCardsTradeArenaItem SlotoCardsTradeArenaItemViewFactory() {
            var slotoCardsTradeArenaItem = _uiFactory.CreateAndInitialize<SlotoCardsTradeArenaItem>();
            slotoCardsTradeArenaItem.OnCardSelected += CardSelected;
            // Rows created after a selection, for example while scrolling, show the current choice
            // at once.
            slotoCardsTradeArenaItem.SelectedCardUpdated(SelectedCardId);
            _setItems.Add(slotoCardsTradeArenaItem);
            return slotoCardsTradeArenaItem;
        }

        private void CardSelected(int cardId) {
            // Clicking the selected card again clears it. With 5 selected, clicking 5 gives 0 and
            // clicking 7 gives 7; zero means no selection.
            SelectedCardId = SelectedCardId == cardId ? 0 : cardId;
            _setItems.Each(setItem => setItem.SelectedCardUpdated(SelectedCardId));
            OnCardSelected();
        }

        public void Dispose() {
            _tableNode?.Release();
            _setItems.Each(setItem => setItem.OnCardSelected -= CardSelected);
        }
    }
}
