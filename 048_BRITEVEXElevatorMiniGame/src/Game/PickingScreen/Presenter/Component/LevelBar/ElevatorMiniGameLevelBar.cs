/*
 * Drives the elevator level bar on the picking screen. It has two parts: a table of floors that
 * scrolls to the current level, and a separate column of arrows that marks the current slot.
 * Initialize builds both tables from builder output, then calls GoToTheNextLevel, which runs the
 * floor scroll and the arrow change together and lights the matching floor once the scroll ends.
 * The view factories record every created floor and arrow view in _floors and _arrows, and later
 * steps search those lists by Index. Initialize must run first, because every later step reads the
 * tables, the stored cancellation token and _maxLevelIndex.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.ObjectModel;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Core;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll.Factory;
using BRITEVEX.CommonViews.Scroll.WidgetExtensions.Containers.Table;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Model;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.View;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View;
using BRITEVEX.ElevatorMiniGame.Common.Utils;
using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.ElevatorMiniGame.Api.Model;
using System;
using System.Collections.Generic;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar
{
    internal class ElevatorMiniGameLevelBar : IElevatorMiniGameLevelBar
    {
        private readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(IElevatorMiniGameLevelBar));
        
        private readonly IElevatorMiniGameViewLevelBar _view;

        private readonly ITableNodeFactory _tableNodeFactory;

        private readonly IUIFactory _uiFactory;

        private readonly ILevelBarFloorsStateHolderBuilder _floorsBuilder;

        private readonly ILevelBarArrowsStateHolderBuilder _arrowsBuilder;

        private readonly IDelayWrapper _delayWrapper;

        private readonly ITaskUtilsWrapper _taskUtilsWrapper;

        /// <summary>
        /// Every floor view made by LevelBarFloorViewItemFactory is appended here, so
        /// HidePrevRadiance reaches all created floor views, visible or not.
        /// </summary>
        private List<LevelBarFloorViewItem> _floors = new List<LevelBarFloorViewItem>();
        
        /// <summary>
        /// Filled by LevelBarArrowViewItemFactory; UpdateArrow and MoveArrowWithoutAnimation find
        /// slots here by Index, which is -1 until SetData runs on the view.
        /// </summary>
        private List<LevelBarArrowViewItem> _arrows = new List<LevelBarArrowViewItem>();

        /// <summary>
        /// Stored by Initialize and passed to the scroll wait and to each Then step of the arrow
        /// chains.
        /// </summary>
        private CancellationToken _cancellationToken;

        private ILevelBarStateFloorsHolder _floorsState;

        private TableNode _floorsTableNode;
        
        private TableNode _arrowsTableNode;
        
        /// <summary>
        /// One past the larger of the two maximum level ids, so ids 9 and 11 give 12; both the
        /// scroll offset and the arrow slot are measured from it.
        /// </summary>
        private int _maxLevelIndex;

        /// <summary>
        /// Pause passed to IDelayWrapper.Delay before a floor or an arrow lights up, so both glows
        /// start after the same wait.
        /// </summary>
        private const int _arrowAnimDelay = 400;
        
        /// <summary>
        /// The floor table scrolls only while at least this many floors remain after the level, and
        /// the arrows builder gets this value for the arrow column.
        /// </summary>
        private const int _maxVisibleItems = 5;

        public ElevatorMiniGameLevelBar(
            IElevatorMiniGameViewLevelBar view,
            ITableNodeFactory tableNodeFactory,
            ILevelBarFloorsStateHolderBuilder floorsBuilder,
            ILevelBarArrowsStateHolderBuilder arrowsBuilder,
            IDelayWrapper delayWrapper,
            ITaskUtilsWrapper taskUtilsWrapper,
            IUIFactory uiFactory)
        {
            _view = view;
            _tableNodeFactory = tableNodeFactory;
            _floorsBuilder = floorsBuilder;
            _arrowsBuilder = arrowsBuilder;
            _delayWrapper = delayWrapper;
            _taskUtilsWrapper = taskUtilsWrapper;
            _uiFactory = uiFactory;
        }
        
        public void Initialize(BonusGameState gameState, BonusGameLevelsInfo levelsInfo, CancellationToken cancellationToken)
        {
            _cancellationToken = cancellationToken;

            _maxLevelIndex = Math.Max(levelsInfo.FreemiumLevelMaxId, levelsInfo.PremiumLevelMaxId) + 1;
            
            // Both tables must exist before GoToTheNextLevel, which scrolls the floor table and
            // searches _arrows.
            InitializeFloorTable(levelsInfo);
            
            InitializeArrowTable();
            
            // The returned task is not awaited, so Initialize returns while the first scroll and
            // arrow animation may still be running.
            GoToTheNextLevel(gameState);
        }

        /// <summary>
        /// Completes only when the scroll, the arrow animation and the floor glow have all
        /// finished.
        /// </summary>
        public async Task<Unit> GoToTheNextLevel(BonusGameState gameState)
        {
            int newIndex = gameState.Level;
            
            // The scroll and the arrow start together. The glow lookup waits for the scroll, so it
            // reads the visible items after the scroll has moved.
            Task task0 = ScrollToTheNextFloor(newIndex);

            Task task1 = UpdateArrow(newIndex);

            await task0;
                
            Task task2 = UpdateFloorRadiance(newIndex);
                
            await Task.WhenAll(task1, task2, task0);

            return Unit.Nothing;
        }

        public void Deinitialize()
        {
        }

        ILevelBarStateFloorsHolder CreateFloorsViewData(BonusGameLevelsInfo levelsInfo)
        {
            return _floorsBuilder.Build(levelsInfo);
        }

        /// <summary>
        /// Builds the floor table inside the floor placeholder, takes row height and column width
        /// from a sample floor view, then binds it to the builder's items.
        /// </summary>
        void InitializeFloorTable(BonusGameLevelsInfo levelsInfo)
        {
            DataViewBindingEx binding = new DataViewBindingEx();
            binding.Bind<LevelBarFloorItemStateHolder, LevelBarFloorViewItem>();
            binding.RegisterViewFactory<LevelBarFloorViewItem>(LevelBarFloorViewItemFactory);
            binding.PreCacheItem<LevelBarFloorViewItem>(10);

            VerticalLayoutParams layout = new VerticalLayoutParams(
                _view.LevelBarFloorPlaceHolder.BoundingRect.Size())
            {
                RowHeight = GetDefaultLevelBarFloorScrollItemSize().Height,
            };
            _floorsTableNode = _tableNodeFactory.Create(binding, layout);
            _floorsTableNode.DefaultColumnWidth = GetDefaultLevelBarFloorScrollItemSize().Width;
            ((ScrollAreaNode)_floorsTableNode).ScrollBehaviour = null;
            _view.LevelBarFloorPlaceHolder.AddChild(_floorsTableNode);
            
            _floorsState = CreateFloorsViewData(levelsInfo);

            // With no floors the table gets no data model and is not initialized; the later glow
            // lookup then finds no visible floor and lights nothing.
            if (_floorsState.Items.Count == 0)
                return;

            WrappedListModel<LevelBarFloorItemStateHolder> model = new WrappedListModel<LevelBarFloorItemStateHolder>(_floorsState.Items);
            _floorsTableNode.DataModel = model;
            _floorsTableNode.Initialize();
        }

        /// <summary>
        /// Registered as the binding's view factory, so each new floor view is created through the
        /// UI factory and remembered in _floors.
        /// </summary>
        LevelBarFloorViewItem LevelBarFloorViewItemFactory()
        {
            LevelBarFloorViewItem instance = _uiFactory.CreateAndInitialize<LevelBarFloorViewItem>();
            _floors.Add(instance); 
            return instance;
        }
        
        /// <summary>
        /// Worked example: with row height 100, _maxLevelIndex 12 and level 3, nine items follow
        /// the level, so the offset is 900 minus the viewport height. At level 8 only four remain,
        /// no scroll happens, and the task finishes at once.
        /// </summary>
        async Task<Unit> ScrollToTheNextFloor(int floorIndex)
        {
            int defSlotItemHeight = GetDefaultLevelBarFloorScrollItemSize().Height;

            int itemsAfterNewIndex = _maxLevelIndex - floorIndex;
            
            // Below _maxVisibleItems remaining floors the table stays where it is, and UpdateArrow
            // moves the arrow instead.
            if(itemsAfterNewIndex >= _maxVisibleItems)
            {
                int offsetValue = defSlotItemHeight * (itemsAfterNewIndex) - _floorsTableNode.ViewportSize.Height;
                
                Vector2D scrollTo = new Vector2D(0, offsetValue);

                // The ScrollFinished handler is attached before ScrollTo starts, so even a scroll
                // that ends at once completes this task; the second delegate detaches it again.
                Task task = _taskUtilsWrapper.FromEvent(
                    a => { _floorsTableNode.ScrollToBehaviour.ScrollFinished += a; },
                    a => { _floorsTableNode.ScrollToBehaviour.ScrollFinished -= a; },
                    _cancellationToken);
                
                _floorsTableNode.ScrollTo(scrollTo);
                
                await task;
            }
            
            return Unit.Nothing;
        }

        /// <summary>
        /// Fades the glow on every floor view created so far, not only on the visible ones.
        /// </summary>
        void HidePrevRadiance()
        {
            _floors.ForEach((f) => f.FadeOutRadiance());
        }

        /// <summary>
        /// Looks for the level's floor among the currently visible rows only; if it is not on
        /// screen, no floor lights up.
        /// </summary>
        async Task<Unit> ShowNextRadiance(int newIndex)
        {
            IEnumerable<LevelBarFloorViewItem> items = _floorsTableNode.CurrentVisibleItems.Where(i => i.ScrollItem is LevelBarFloorViewItem).Select((i) => i.ScrollItem as LevelBarFloorViewItem);
            
            foreach (var item in items)
            {
                Log.Info("Item Index: " + item.Index);
            }

            LevelBarFloorViewItem itemView = items.FirstOrDefault((f) => f.Index == newIndex);

            if (itemView != null)
            {
                // Uses a default token, so this pause is not cut short by the stored cancellation
                // token.
                await _delayWrapper.Delay(_arrowAnimDelay, default(CancellationToken));
                itemView.ShowRadiance();
            }

            return Unit.Nothing;
        }

        async Task<Unit> UpdateFloorRadiance(int floorIndex)
        {
            HidePrevRadiance();

            await ShowNextRadiance(floorIndex);
            
            return Unit.Nothing;
        }

        /// <summary>
        /// Creates a throwaway floor view only to read its ItemSize; the using block disposes it,
        /// and it is never added to _floors.
        /// </summary>
        Size GetDefaultLevelBarFloorScrollItemSize()
        {
            using (LevelBarFloorViewItem vci = _uiFactory.CreateAndInitialize<LevelBarFloorViewItem>())
            {
                return new Size(vci.ItemSize.Width, vci.ItemSize.Height);
            }
        }

        ILevelBarArrowsStateHolder CreateArrowsViewData(int maxIndex)
        {
            return _arrowsBuilder.Build(maxIndex);
        }

        /// <summary>
        /// Builds the arrow column the same way as the floor table, but with NoScrollBehavior and
        /// slots from the arrows builder.
        /// </summary>
        void InitializeArrowTable()
        {
            DataViewBindingEx binding = new DataViewBindingEx();
            binding.Bind<LevelBarArrowItemStateHolder, LevelBarArrowViewItem>();
            binding.RegisterViewFactory<LevelBarArrowViewItem>(LevelBarArrowViewItemFactory);

            VerticalLayoutParams layout = new VerticalLayoutParams(
                _view.LevelBarArrowPlaceHolder.BoundingRect.Size())
            {
                RowHeight = GetDefaultLevelBarArrowScrollItemSize().Height,
            };
            
            _arrowsTableNode = _tableNodeFactory.Create(binding, layout);
            _arrowsTableNode.ScrollBehaviour = new NoScrollBehavior();
            _arrowsTableNode.DefaultColumnWidth = GetDefaultLevelBarArrowScrollItemSize().Width;
            _view.LevelBarArrowPlaceHolder.AddChild(_arrowsTableNode);
            
            // The arrows builder gets _maxVisibleItems rather than the level count, so arrow slots
            // follow the visible rows, not the levels.
            ILevelBarArrowsStateHolder arrowsState = CreateArrowsViewData(_maxVisibleItems);

            if (arrowsState.Items.Count == 0)
                return;

            WrappedListModel<LevelBarArrowItemStateHolder> model = new WrappedListModel<LevelBarArrowItemStateHolder>(arrowsState.Items);
            _arrowsTableNode.DataModel = model;
            _arrowsTableNode.Initialize();
        }

        /// <summary>
        /// Each arrow view starts hidden and appears only when UpdateArrow fades it in or
        /// MoveArrowWithoutAnimation shows slot 0.
        /// </summary>
        LevelBarArrowViewItem LevelBarArrowViewItemFactory()
        {
            LevelBarArrowViewItem instance = _uiFactory.CreateAndInitialize<LevelBarArrowViewItem>();
            _arrows.Add(instance); 
            UpdateArrowVisibility(instance, false);
            return instance;
        }
        
        /// <summary>
        /// Slot = _maxVisibleItems - (_maxLevelIndex - (level + 1)) - 1; with _maxLevelIndex 12,
        /// level 8 gives 1 and level 11 gives 4, while level 7 or lower gives 0 or less, which is
        /// the range where the floor table still scrolls.
        /// </summary>
        async Task<Unit> UpdateArrow(int floorIndex)
        {
            int newIndex = _maxVisibleItems - (_maxLevelIndex - (floorIndex + 1)) - 1;

            // The arrow is taken from slot newIndex - 1 and given to newIndex: the old slot fades
            // out and loses its glow, then the new slot fades in and lights after the delay, each
            // step waiting for the one before.
            if (newIndex > 0)
            {
                int prevIndex = newIndex - 1;
                
                LevelBarArrowViewItem prevView = _arrows.FirstOrDefault((a) => a.Index == prevIndex);

                LevelBarArrowViewItem currentView = _arrows.FirstOrDefault((a) => a.Index == newIndex);

                // If either slot has no view yet, the arrows are left as they are.
                if (prevView != null && currentView != null)
                {
                    await Observable.FromAsync(() => UpdateArrowFadedVisibility(prevView, false))
                        .Then(() => PlayArrowOffAnim(prevView), _cancellationToken)
                        .Then(() => UpdateArrowFadedVisibility(currentView, true), _cancellationToken)
                        .Then(() => PlayArrowOnAnim(currentView), _cancellationToken);
                }
            }
            else
            {
                // Slot 0 or below: the arrow stays on slot 0 and only replays its glow there.
                await MoveArrowWithoutAnimation();
            }

            return Unit.Nothing;
        }
        
        /// <summary>
        /// Returns a completed task so the call fits into the Then chains.
        /// </summary>
        Task<Unit> UpdateArrowVisibility(LevelBarArrowViewItem view, bool value)
        {
            view.SetVisibility(value);

            return Task.FromResult(Unit.Nothing);
        }
        
        /// <summary>
        /// Faded counterpart of UpdateArrowVisibility, used when the arrow moves between slots.
        /// </summary>
        Task<Unit> UpdateArrowFadedVisibility(LevelBarArrowViewItem view, bool value)
        {
            view.SetFadedVisibility(value);

            return Task.FromResult(Unit.Nothing);
        }
        
        /// <summary>
        /// Relights slot 0 in place: its glow fades, the arrow is shown without fading, and then it
        /// lights after the delay.
        /// </summary>
        async Task<Unit> MoveArrowWithoutAnimation()
        {
            LevelBarArrowViewItem arrowView = _arrows.FirstOrDefault((a) => a.Index == 0);

            if (arrowView != null)
            {
                await Observable.FromAsync(() => PlayArrowOffAnim(arrowView))
                    .Then(() => UpdateArrowVisibility(arrowView, true), _cancellationToken)
                    .Then(() => PlayArrowOnAnim(arrowView), _cancellationToken);
            }
            
            return Unit.Nothing;
        }

        async Task<Unit> PlayArrowOnAnim(LevelBarArrowViewItem view)
        {
            // The pause uses a default token, so only the surrounding Then steps carry the stored
            // cancellation token.
            await _delayWrapper.Delay(_arrowAnimDelay, default(CancellationToken));
            view.ShowRadiance();
            return Unit.Nothing;
        }

        /// <summary>
        /// Runs synchronously; it is async only so that it returns a Task for the chains.
        /// </summary>
        async Task<Unit> PlayArrowOffAnim(LevelBarArrowViewItem view)
        {
            view.FadeOutRadiance();
            return Unit.Nothing;
        }

        /// <summary>
        /// Same throwaway-view measurement as for floors; the sample is disposed and never added to
        /// _arrows.
        /// </summary>
        Size GetDefaultLevelBarArrowScrollItemSize()
        {
            using (LevelBarArrowViewItem vci = _uiFactory.CreateAndInitialize<LevelBarArrowViewItem>())
            {
                return new Size(vci.ItemSize.Width, vci.ItemSize.Height);
            }
        }
    }
}
