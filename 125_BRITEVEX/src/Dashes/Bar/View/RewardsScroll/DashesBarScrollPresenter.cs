/*
 * Feeds a horizontally scrolling rewards bar from a DashPointsStateModel and turns item clicks
 * into presenter events. SetData is the entry point. It writes the points progress and builds a
 * flat list: an optional placeholder milestone, then the real milestones, then an optional bank
 * holder. On the first call it also creates the binding and table node, and after assigning the
 * list it jumps to the current milestone. Every item view made by the binding factories is kept in
 * _nodesInScroll, which drives the unlock and collect animations. The views read the state model
 * through a callback, so each read sees the model last passed to SetData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll.Factory;
using BRITEVEX.DashPoints.API.Enum;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.Dashes.Bar.Model;
using BRITEVEX.Dashes.Bar.View.RewardsScroll.ScrollItem;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bar.View.RewardsScroll
{
    public class DashesBarScrollPresenter : PresenterBase<IDashesBarScrollView>
    {
        #region Constants

        /// <summary>
        /// Upper bound for the back-scroll duration computed in PlayInitialScrollAnimation.
        /// </summary>
        private const int MaxScrollingAnimationTimeCapMs = 700;
        /// <summary>
        /// Divisor that turns the scrolled distance into a duration; at 1 the duration equals the
        /// distance before capping.
        /// </summary>
        private const int ScrollingAnimationSpeed = 1;
        /// <summary>
        /// Formats progress as current/maximum, e.g. 120 and 500 give "120/500".
        /// </summary>
        private const string ProgressTemplate = "{0}/{1}";

        #endregion

        #region Fields

        private readonly IUIFactory _uiFactory;
        private readonly ITableNodeFactory _tableNodeFactory;
        private readonly IDashesBankViewProvider _bankViewProvider;
        
        /// <summary>
        /// Stays null until the first SetData call, and SetData uses that to decide whether the UI
        /// still has to be built.
        /// </summary>
        private TableNode _tableNode;
        /// <summary>
        /// Holds every view created by the two binding factories, whether milestone items or bank
        /// holders. It is created in CreateBinding before any factory can run.
        /// </summary>
        private List<IDashesBarItemView> _nodesInScroll;

        #endregion

        #region Properties

        /// <summary>
        /// Starts as Empty, so the first SetData call can never count as a fresh purchase.
        /// </summary>
        private DashPointsStateModel _dashesBarModel = DashPointsStateModel.Empty;

        #endregion

        #region Events

        /// <summary>
        /// Both events start with an empty delegate, so they can be raised without a null check.
        /// </summary>
        public event Action<DashPointsMilestoneModel, DashPointsRewardModel> CollectClicked = delegate { };
        public event Action<DashPointsRewardModel, AbstractNode> ShowTooltipClicked = delegate { };

        #endregion

        #region Constructors

        public DashesBarScrollPresenter(PresenterParameters parameters, IUIFactory uiFactory, ITableNodeFactory tableNodeFactory, IDashesBankViewProvider bankViewProvider) 
            : base(parameters)
        {
            _uiFactory = uiFactory;
            _tableNodeFactory = tableNodeFactory;
            _bankViewProvider = bankViewProvider;
        }
        #endregion

        #region Overrides

        protected override void OnViewDispose()
        {
            // Drops the view references; the list may still be null if SetData never ran.
            _nodesInScroll?.Clear();
            
            base.OnViewDispose();
        }

        #endregion

        #region Methods

        public void SetData(DashPointsStateModel dashesBarModel)
        {
            // True only when an earlier real model was unpurchased and the new one is purchased.
            // On the first call the stored model is still Empty, so this stays false.
            bool justPurchased = _dashesBarModel != DashPointsStateModel.Empty &&
                                  !_dashesBarModel.IsPurchased && dashesBarModel.IsPurchased;

            _dashesBarModel = dashesBarModel;
            
            View.SetPointsProgress(string.Format(ProgressTemplate, _dashesBarModel.CurrentPoints, _dashesBarModel.MaximumPoints));

            // The list is built before the init check because both branches below assign it to the
            // table node.
            WrappedListModel<object> viewModel = GetScrollViewModel(dashesBarModel);

            //if we hadn't initialized UI yet
            if (_tableNode == null)
            {
                InitView();
                // The list must be assigned before SetInitialScrollPosition, which asks the table
                // node for an item position and for the content size.
                UpdateScroll(viewModel, justPurchased);
                
                //set correct position after state model was set and update finished
                SetInitialScrollPosition(dashesBarModel);
                return;
            }
            
            UpdateScroll(viewModel, justPurchased);
        }
        
        private WrappedListModel<object> GetScrollViewModel(DashPointsStateModel dashesBarModel)
        {
            // Capacity leaves room for the placeholder at the front and the bank holder at the
            // end.
            List<object> collection = new List<object>(dashesBarModel.Milestones.Length + 2); // +magician +bank
            
            //add magician view model instead of 0-index milestone
            if (dashesBarModel.Milestones.All(m => m.PointsNeeded > 0))
            {
                // The placeholder uses milestone index -1 with empty rewards and is bound to the
                // same item view as real milestones. It is added only when no milestone needs zero
                // points, which includes an empty milestone array because All returns true on an
                // empty sequence.
                collection.Add(new DashPointsMilestoneModel(-1, 0, DashPointsRewardModel.Empty, DashPointsRewardModel.Empty, true));
            }
            
            //add state model milestones to scroll
            foreach (DashPointsMilestoneModel milestone in dashesBarModel.Milestones)
            {
                collection.Add(milestone);
            }
            
            //extra logic in case when bank is visible in scroll, not on bottom bar
            if (_bankViewProvider.IsScrollViewAvailable)
            {
                // The bank holder is a shared singleton model that the binding maps to
                // DashesBarScrollBankHolderView.
                collection.Add(DashesBarScrollFakeBankModel.Instance);
            }

            // Example: three milestones all needing points, with the bank in the scroll, give 1 +
            // 3 + 1 = 5 items. Because an empty milestone array still adds the placeholder, the
            // count is at least 1 and the fallback to 1 only guards the zero case.
            var cellCount = collection.Count();
            var cellSize = cellCount == 0 ? 1 : cellCount;
            
            return new WrappedListModel<object>(collection, cellSize);
        }
        
        private void UpdateScroll(WrappedListModel<object> model, bool justPurchased)
        {
            // Assigning DataModel hands the new list to the table node, which renders it through
            // the binding.
            _tableNode.DataModel = model;
            
            if (justPurchased)
            {
                View.ShowPurchasedAnimation();
                // Every created view plays the unlock animation, bank holders included, since both
                // kinds are kept in the list.
                _nodesInScroll.ForEach(n => n.PlayUnlockAnimation());
            }
        }

        /// <summary>
        /// Sets up initial x scroll position based on current milestone position left bank holder + anti edge crop logic
        /// uses 2 types of local positions:
        /// like1.X: item position relative to Table Node | like2.X: item position in entire scroll area
        /// position for curren milestone - MilestoneIndex-1
        /// </summary>
        private void SetInitialScrollPosition(DashPointsStateModel dashesBarModel)
        {
            // The row is one less than the current milestone's MilestoneIndex and is looked up in
            // column 0.
            int currentMilestone = dashesBarModel.CurrentMilestone.MilestoneIndex - 1;

            //second local position
            Vector2D startPosition = _tableNode.GetItemLocalPosition(row: currentMilestone, column: 0);

            //if we are on first tree don't crop left edge of scroll container
            if (startPosition.X < 0)
            {
                // Clamping to 0 keeps the left edge from scrolling past the start.
                startPosition.X = 0;
            }
            //if we are on last tree don't crop right edge of scroll container
            else if (startPosition.X > (_tableNode.ContentSize.Width - _tableNode.ViewportSize.Width))
            {
                // Clamps to the last valid offset. Example: with content 2000 wide, viewport 800
                // and the item at 1500, the position becomes 1200.
                startPosition.X = (_tableNode.ContentSize.Width - _tableNode.ViewportSize.Width);
            }

            // Y keeps the value returned for the item; only X is clamped.
            _tableNode.ScrollToPosition(startPosition);
        }

        /// <summary>
        /// Builds the table UI once. The binding has to exist before the table node, which is
        /// created from it, and the node is then attached under the view's scroll container.
        /// </summary>
        private void InitView()
        {
            //create binding for list view
            var binding = CreateBinding();
            
            //create table node
            _tableNode = CreateTableNode(binding);
            
            //attach scroll
            View.ScrollContainer.AddChild(_tableNode);
        }
        
        /// <summary>
        /// Maps milestone models to item views and the bank model to the holder view, then
        /// pre-caches five milestone views and one holder view.
        /// </summary>
        private DataViewResizableBindingEx CreateBinding()
        {
            DataViewResizableBindingEx binding = new DataViewResizableBindingEx();
            
            //bind models to views
            binding.Bind<DashPointsMilestoneModel, DashesBarScrollItemView>();
            binding.Bind<DashesBarScrollFakeBankModel, DashesBarScrollBankHolderView>();
            
            //register factories of views
            binding.RegisterViewFactory<DashesBarScrollItemView>(CreateScrollItemView);
            binding.RegisterViewFactory<DashesBarScrollBankHolderView>(CreateBankHolderItemView);
            
            //init item with largest area (milestone)
            _nodesInScroll = new List<IDashesBarItemView>(5);
            // Pre-caches 4 + 1 milestone item views.
            binding.PreCacheItem<DashesBarScrollItemView>(4 + 1); // -magician +invisible +before bank +after bank
            
            //init item with small area (fake bank view)
            binding.PreCacheItem<DashesBarScrollBankHolderView>(1);
            
            return binding;
        }

        /// <summary>
        /// The viewport takes its size from the scroll container's bounding rect at creation time.
        /// Initialize is called only after Id, viewport and resize mode are set.
        /// </summary>
        private TableNode CreateTableNode(DataViewResizableBindingEx binding)
        {
            Size initialViewportSize = View.ScrollContainer.BoundingRect.Size();
            TableNode tableNode = _tableNodeFactory.Create(binding, initialViewportSize);
            
            tableNode.Id = "DashBarTableNode";
            tableNode.ViewportSize = new Size(initialViewportSize.Width, initialViewportSize.Height);
            tableNode.DefaultColumnResizeMode = ResizeMode.Horizontal;
            tableNode.Initialize();
            
            return tableNode;
        }

        private DashesBarScrollItemView CreateScrollItemView()
        {
            var view = _uiFactory.CreateAndInitialize<DashesBarScrollItemView>(true);
            
            // The view gets a callback rather than a copy, so after SetData replaces
            // _dashesBarModel each later read returns the new model.
            view.WithData(() => _dashesBarModel);
            view.IconClicked += OnIconClicked;
            // Recorded so that UpdateScroll and RewardCollected can reach this view later.
            _nodesInScroll.Add(view);
            
            return view;
        }
        
        private DashesBarScrollBankHolderView CreateBankHolderItemView()
        {
            var view = _uiFactory.CreateAndInitialize<DashesBarScrollBankHolderView>(true);
            // Each holder view is given the view returned by the bank provider's
            // GetBankScrollView.
            view.SetBankView(_bankViewProvider.GetBankScrollView());
            _nodesInScroll.Add(view);
            return view;
        }

        private void OnIconClicked(DashPointsRewardModel reward, DashesBarScrollItemView node)
        {
            // A collectable reward raises CollectClicked with the node's current milestone. Any
            // other state takes the second branch.
            if (reward.State == DashPointsRewardState.CollectAvailable)
            {
                CollectClicked(node.CurrentModel, reward);
            } 
            else if (reward.State == DashPointsRewardState.Locked || 
                     reward.State != DashPointsRewardState.CollectAvailable)
            {
                //tooltip appear - cancel scroll
                _tableNode.ScrollBehaviour.Cancel();
                ShowTooltipClicked(reward, node.GetViewNode());
            }
        }

        /// <summary>
        /// Finds the first milestone item view whose model has the given MilestoneIndex and plays
        /// the premium or free collect animation by reward type. Bank holders are skipped, and
        /// nothing plays if no view matches.
        /// </summary>
        public void RewardCollected(DashPointsMilestoneModel milestone, DashPointsRewardModel collectedReward)
        {
            foreach (var dashesBarItemView in _nodesInScroll)
            {
                if (!(dashesBarItemView is DashesBarScrollItemView node)) continue;
                if (node.CurrentModel.MilestoneIndex != milestone.MilestoneIndex) continue;
                
                if (collectedReward.Type == DashPointsRewardType.Purchasable)
                {
                    node.PlayPremiumCollect();
                }
                else
                {
                    node.PlayFreeCollect();
                }
                
                break;
            }
        }
        
        /// <summary>
        /// Jumps straight to the right end of the content, then scrolls back to the starting offset
        /// over the computed time.
        /// </summary>
        public void PlayInitialScrollAnimation()
        {
            Vector2D beginScrollOffset = _tableNode.ContentOffset;
            
            Vector2D toScrollOffset = new Vector2D(
                _tableNode.ContentSize.Width - _tableNode.ViewportSize.Width, 
                _tableNode.ContentOffset.Y);

            //approximate animation speed
            int time = (int) (toScrollOffset.X - beginScrollOffset.X) / ScrollingAnimationSpeed;
            time = Math.Min(time, MaxScrollingAnimationTimeCapMs);
            
            _tableNode.ScrollToPosition(toScrollOffset);
            _tableNode.ScrollToPosition(beginScrollOffset, time);
        }

        #endregion
    }
}
