/*
 * Hosts the arena's scrollable clan table inside a given container and turns scrolling into two
 * outputs: the vertical offset passed to the podium view, and an event raised when the player's
 * own clan row becomes visible or hidden. Initialize must run once before SetData. It builds the
 * table from the binding factory and subscribes click handlers as item views are created, then
 * forwards those clicks through ClanClicked. Destroy drops the scroll subscription and the stored
 * references.
 */
using System;
using System.Linq;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.ModelView;
using SF.Common.View;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll
{
    public class ClansTournamentsArenaTableView : IClansTournamentsArenaTableView
    {
        /// <summary>
        /// Fraction of the viewport height counted as visible when deciding whether the own clan
        /// row is on screen.
        /// </summary>
        private const float ViewPortEnoughSizePercent = 0.86f;
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("ClansTournamentsArenaTableView", null);
        
        /// <summary>
        /// Both events start with an empty handler, so they can be raised without null checks.
        /// </summary>
        public event Action<ITournamentsClanClickedEventModel> ClanClicked = (_) => {};
        public event Action<bool> OwnClanVisibilityUpdated = (_) => {};
        
        private readonly IClansTournamentsArenaDataViewBindingFactory _viewBindingFactory;
        
        private TableNode _tableNode;

        private ClansTournamentsPodiumScrollView _podiumView;
        private bool _isOwnClanVisible;

        public ClansTournamentsArenaTableView(IClansTournamentsArenaDataViewBindingFactory viewBindingFactory)
        {
            _viewBindingFactory = viewBindingFactory;
        }

        public void Initialize(ContainerNode tableContainer)
        {
            // A non-null table means Initialize already ran; a repeat call only logs and returns.
            if (_tableNode != null)
            {
                Log.Error("ClansTournamentsArenaTableView already initialized. Check your logic.");
                return;
            }
            if (tableContainer == null)
            {
                Log.Error("ClansTournamentsArenaTableView.Initialize() tableContainer == null. Scroll can not be initialized.");
                return;
            }
            IDataViewBinding viewBinding = _viewBindingFactory.CreateBinding(view =>
            {
                view.ClanItemClicked += OnClanItemClicked;
                if (view is ClansTournamentsPodiumScrollView podiumScrollView)
                {
                    // Keeps the most recently created podium view so that scroll offsets can be
                    // forwarded to it.
                    _podiumView = podiumScrollView;
                }
            }, view =>
            {
                view.ClanItemClicked -= OnClanItemClicked;
            });
            // The table takes the container's bounding size at the moment Initialize runs.
            _tableNode = ModelViewUtils.CreateTableNode(
                tableContainer.Game, 
                viewBinding, 
                tableContainer.BoundingRect.Size());
                
            _tableNode.ScrollBehaviour.ChangePosition += OnScrollChanged;
            tableContainer.AddChild(_tableNode);
        }

        private void OnClanItemClicked(ITournamentsClanClickedEventModel clanModel)
        {
            ClanClicked(clanModel);
        }

        public void Destroy()
        {
            if (_tableNode != null)
            {
                _tableNode.ScrollBehaviour.ChangePosition -= OnScrollChanged;
                _tableNode = null;
            }
            _podiumView = null;
        }

        public void SetData(IClanTournamentsScrollViewData[] viewModels)
        {
            if (_tableNode == null)
            {
                Log.Error("ClansTournamentsArenaTableView.SetData() can not be called before initialization. Use ClansTournamentsArenaTableView.Initialize() first.");
                return;
            }
            // Each call replaces the whole data model and reinitializes the table rather than
            // updating rows in place.
            _tableNode.DataModel = new WrappedListModel<IClanTournamentsScrollViewData>(viewModels);
            _tableNode.Initialize();
        }

        private void OnScrollChanged(Vector2D position)
        {
            // The podium receives the offset only once it has been created; until then the null
            // check skips it.
            _podiumView?.OnScroll(_tableNode.ContentOffset.Y);
            UpdateOwnClanVisibility();
        }

        private void UpdateOwnClanVisibility()
        {
            bool foundOwnClanView = false;
            int currentHeight = 0;

            // Adds up the heights of visible items that come before the first one holding the own
            // clan. The loop stops at that item, so its own height is not included.
            foreach (var item in _tableNode.CurrentVisibleItems.ToArray())
            {
                if (item.ScrollItem is IClansTournamentsScrollViewBase clanView && clanView.IsContainsOwnClan)
                {
                    foundOwnClanView = true;
                    break;
                }
                currentHeight += item.ScrollItem.ItemSize.Height;
            }

            // Example: offset 200 and viewport 1000 give 200 + 860 = 1060. If the rows before the
            // own clan sum to 900, then 1060 >= 900 and the row counts as visible.
            var viewMaxY = _tableNode.ContentOffset.Y + _tableNode.ViewportSize.Height * ViewPortEnoughSizePercent;
            var isOwnClanVisible = foundOwnClanView && viewMaxY >= currentHeight;
            // The event fires only when the result changes, so repeated scrolls with the same
            // outcome raise nothing.
            if (_isOwnClanVisible != isOwnClanVisible)
            {
                _isOwnClanVisible = isOwnClanVisible;
                OwnClanVisibilityUpdated(isOwnClanVisible);
            }
        }
    }
}
