/*
 * Shows the player's collected rewards as a scrolling table inside the view's placeholder.
 * Initialize must run first, because it creates the table node that every other member uses. Each
 * reward rebuilds the whole item list from the game state, marking the just-won reward type as
 * new. The table then scrolls toward that item. A scroll handler waits until the position lands
 * near the target, then plays the item's adding animation once and clears the new flags. AddReward
 * also waits a fixed delay after rebuilding, so a caller awaiting it lets the scroll and animation
 * run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Linq.Extras;
using Monosyne;
using SF.Common.Time;
using SF.Common.UI.ModelView;
using BRITEVEX.CommonViews.Scroll.Factory;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.BonusGame.Root;
using BRITEVEX.ElevatorMiniGame.Common.Cache;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Inventory.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Inventory.Model;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Inventory.View;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View;
using ContentSystem;
using SF.Common.View;
using BRITEVEX.ElevatorMiniGame.Game.Common;
using BRITEVEX.ElevatorMiniGame.Game.Common.DynamicAssets;
using Monosyne.Scene.V3.Grids;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Inventory
{
    internal class ElevatorMiniGameInventory : IElevatorMiniGameInventory
    {
        /// <summary>
        /// Passed to the delay wrapper after each rebuild, so the task from AddReward finishes this
        /// long after the table is refreshed.
        /// </summary>
        private const int AddRewardDuration = 800;

        private readonly IElevatorMiniGameViewInventory _view;
        private readonly ITableNodeFactory _tableNodeFactory;
        private readonly IUIFactory _uiFactory;
        private readonly IImageCache _imageCache;
        private readonly IDelayWrapper _delayWrapper;
        private readonly IInventoryItemBuilder _builder;
        private readonly IBonusGameStateExtractor _gameStateExtractor;


        private TableNode _tableNode;
        private InventoryItemState[] _inventoryItems;
        /// <summary>
        /// Target vertical scroll offset from the last ScrollToNewItem call; OnScroll compares
        /// incoming positions against it.
        /// </summary>
        private int _currentNewItemOffset;

        /// <summary>
        /// Used twice: as the number of view items to pre-cache and as the allowed distance, in
        /// scroll units, between the scroll position and the target offset.
        /// </summary>
        private const int _tolerance = 10;

        /// <summary>
        /// Every view the factory creates is kept here so the one bound to a new item can be found
        /// for the animation; entries are never removed.
        /// </summary>
        private readonly List<InventoryViewItem> _items = new List<InventoryViewItem>();

        public ElevatorMiniGameInventory(
            IElevatorMiniGameViewInventory view, 
            ITableNodeFactory tableNodeFactory, 
            IInventoryItemBuilder builder,
            IBonusGameStateExtractor gameStateExtractor,
            IUIFactory uiFactory,
            IImageCache imageCache,
            IDelayWrapper delayWrapper)
        {
            _view = view;
            _tableNodeFactory = tableNodeFactory;
            _builder = builder;
            _uiFactory = uiFactory;
            _imageCache = imageCache;
            _delayWrapper = delayWrapper;
            _gameStateExtractor = gameStateExtractor;
        }

        public void Initialize(BonusGameState gameState)
        {
            InitializeTable();
            AddRewardInternal(gameState);
        }

        public void Deinitialize()
        {
            // Only detaches the scroll handler; the table node itself stays in the placeholder.
            _tableNode.Scroll -= OnScroll;
        }

        public async Task<Unit> AddReward(BonusGameState gameState)
        {
            AddRewardInternal(gameState);
            await _delayWrapper.Delay(AddRewardDuration, default(System.Threading.CancellationToken));

            return Unit.Nothing;
        }

        /// <summary>
        /// The selected item's reward type is what marks matching entries as new. With no selected
        /// item, or a reward without a type, the type stays null and no entry is flagged.
        /// </summary>
        private void AddRewardInternal(BonusGameState gameState)
        {
            BonusGameItem selectedItem = _gameStateExtractor.GetSelectedItem(gameState);
            string itemType = null;
            if (selectedItem != null)
            {
                itemType = _gameStateExtractor.GetItemReward(gameState, selectedItem.Id)?.Type;
            }

            _inventoryItems = _builder.Build(gameState, itemType);
            // When the summary is empty the table keeps its previous data model, although
            // _inventoryItems is already the empty array.
            if (_inventoryItems.Length == 0)
            {
                return;
            }

            var dataModel = new WrappedListModel<InventoryItemState>(_inventoryItems, 1);
            _tableNode.DataModel = dataModel;

            _tableNode.Initialize();
            ScrollToNewItem();
        }

        private void InitializeTable()
        {
            // Binds the state type to the view type, builds views through InventoryViewItemFactory
            // and pre-caches _tolerance (10) of them.
            var dataViewBinging = new DataViewBindingEx();
            dataViewBinging.Bind<InventoryItemState, InventoryViewItem>();
            dataViewBinging.RegisterViewFactory<InventoryViewItem>(InventoryViewItemFactory);
            dataViewBinging.PreCacheItem<InventoryViewItem>(_tolerance);

            // The table takes the placeholder's full size, and its single column the placeholder's
            // width.
            _tableNode = _tableNodeFactory.Create(dataViewBinging, _view.InventoryPlaceHolder.BoundingRect.Size());
            _tableNode.DefaultColumnWidth = _view.InventoryPlaceHolder.BoundingRect.Width;
            _view.InventoryPlaceHolder.AddChild(_tableNode);
        }

        private InventoryViewItem InventoryViewItemFactory()
        {
            // Each view gets its own image cache node, so each cell loads its reward picture on
            // its own.
            var imageCache = new ImageCacheNode(_view.SceneGame, _imageCache) {Id = "inventoryRewardImage"};
            var viewItem = _uiFactory.CreateAndInitialize<InventoryViewItem>();
            viewItem.InitializeItemImage(imageCache);
            _items.Add(viewItem);

            return viewItem;
        }

        private void PlayNewItemAnimation()
        {
            // Picks the first view whose last bound state was new; if none is new, nothing plays.
            var newItem = _items.FirstOrDefault(i => i.IsNewItem);
            newItem?.PlayAddingPrizeAnimation();
        }

        private void ScrollToNewItem()
        {
            var newItem = _inventoryItems.FirstOrDefault(i => i.IsNewItem);
            if (newItem != null)
            {
                var itemHeight = GetDefaultScrollItemSize().Height;
                var viewportHeigh = _tableNode.ViewportSize.Height;

                // Zero sizes are replaced by 1 so the division below can't divide by zero.
                itemHeight = itemHeight == 0 ? 1 : itemHeight;
                viewportHeigh = viewportHeigh == 0 ? 1 : viewportHeigh;
                int itemIndex = _inventoryItems.IndexOf(newItem);
                // Integer division: with item height 100 and viewport 350, 350/100 - 1 = 2.
                int fitItems = viewportHeigh/itemHeight - 1; // center offset
                // Caps the target so the list can't scroll past its end. With 10 items and
                // fitItems 2, maxItemIndex = 7. A new item at index 9 scrolls to 7 × 100 = 700,
                // and one at index 3 scrolls to 300.
                int maxItemIndex = _inventoryItems.Length - 1 - fitItems;
                maxItemIndex = maxItemIndex < 0 ? 0 : maxItemIndex;
                var minIndex = itemIndex > maxItemIndex ? maxItemIndex : itemIndex; 
                _currentNewItemOffset = minIndex*itemHeight;
                // The handler is attached before ScrollTo so a scroll event raised during the
                // scroll itself is not missed.
                _tableNode.Scroll += OnScroll;
                _tableNode.ScrollTo(new Vector2D(0, _currentNewItemOffset));
            }
        }

        private void OnScroll(Vector2D position)
        {
            // Accepts any position within ±10 of the target, e.g. 690 to 710 for a target of 700.
            if (position.Y >= _currentNewItemOffset - _tolerance && position.Y <= _currentNewItemOffset + _tolerance)
            {
                // Detached first so the animation and reset run only once per scroll to a new
                // item.
                _tableNode.Scroll -= OnScroll;
                PlayNewItemAnimation();
                ResetNewItems();
            }
        }

        private void ResetNewItems()
        {
            // Clears the flag on the state objects, so if the table binds those states again the
            // cells show their image and count normally.
            _inventoryItems.Where(i => i.IsNewItem).ToList().ForEach(i => i.IsNewItemUpdate(false)); 
        }

        private Size GetDefaultScrollItemSize()
        {
            // Builds a throwaway view only to read the item size and disposes it right away.
            using (var view = _uiFactory.CreateAndInitialize<InventoryViewItem>())
            {
                return new Size(view.ItemSize.Width, view.ItemSize.Height);
            }
        }
    }
}
