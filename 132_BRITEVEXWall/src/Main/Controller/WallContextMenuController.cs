/*
 * Shows a context menu for a wall message inside a container that the caller supplies. The menu
 * presenter is created once and reused, and its copy and remove events are hooked up only at
 * creation: copy puts the container's MessageText on the platform clipboard, and remove asks the
 * container to drop the menu. Each show first detaches from the previous container, then adds the
 * menu view to the new one. It also subscribes to ContextMenuRemovedFromScene, so the presenter's
 * touch hook is removed when the container takes the menu off the scene. OnStop releases the
 * container, disposes the view, unhooks the events and clears the presenter, so the next show
 * builds a fresh one.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Main.Presenter.ContextMenu;
using BRITEVEX.Wall.Main.UI.ContextMenu;
using System;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.Wall.Main.Controller
{
    public class WallContextMenuController : ControllerBase
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("WallContextMenuController");

        private readonly IPresenterFactory _presenterFactory;
        private readonly Game _game;

        /// <summary>
        /// Created lazily by PreparePresenter and kept across shows until OnStop clears it.
        /// </summary>
        private WallContextMenuPresenter _menuPresenter;
        /// <summary>
        /// Set only after a show succeeds. It is null until then and after ClearMenuContainer, and
        /// in that state the copy and cancel handlers log an error and do nothing.
        /// </summary>
        private IWallContextMenuContainer _wallContextMenuContainer;

        public WallContextMenuController(IPresenterFactory presenterFactory, Game game)
        {
            _presenterFactory = presenterFactory;
            _game = game;
        }

        protected override void OnInitialize() { }

        protected override void OnStart() { }

        public async Task ShowContextMenu(IWallContextMenuContainer wallContextMenuContainer)
        {
            // Clearing happens before the await, so the old container is released even if this
            // show is abandoned.
            ClearMenuContainer();

            bool isPresenterPrepared = await PreparePresenter();

            // The container is checked only after preparation, so a null container can still leave
            // a created presenter behind for reuse.
            if(!IsControllerAlive || !isPresenterPrepared || wallContextMenuContainer == null)
            {
                return;
            }

            _wallContextMenuContainer = wallContextMenuContainer;
            _wallContextMenuContainer.ContextMenuRemovedFromScene += OnRemovedByContainer;
            _wallContextMenuContainer.AddContextMenu(_menuPresenter.ViewContainer);

            _menuPresenter.ShowPanel();
        }

        private void OnRemovedByContainer()
        {
            _menuPresenter.RemoveTouchHook();
        }

        private async Task<bool> PreparePresenter()
        {
            // Only the first call creates the presenter and subscribes its events; later calls
            // reuse it, so each handler is attached once.
            if (_menuPresenter == null)
            {
                _menuPresenter = await _presenterFactory.CreateWithViewAsync<WallContextMenuPresenter, WallContextMenuView>(StopToken);

                // If the controller stopped during creation, the new view is disposed and the
                // field cleared; returning false aborts the show, and a later call tries again
                // from scratch.
                if (!IsControllerAlive)
                {
                    _menuPresenter?.View?.Dispose();
                    _menuPresenter = null;
                    return false;
                }

                _menuPresenter.OnCopyClicked += CopyHandler;
                _menuPresenter.OnRemove += OnMenuCanceled;
            }

            return true;
        }

        private void OnMenuCanceled()
        {
            if(_wallContextMenuContainer == null)
            {
                Log.Error("OnMenuCanceled _wallContextMenuContainer == null. Should not be such case, check logic");
                return;
            }

            _wallContextMenuContainer.RemoveContextMenu();
        }

        private void CopyHandler()
        {
            if(_wallContextMenuContainer == null)
            {
                Log.Error("CopyHandler _wallContextMenuContainer == null. Should not be such case, check logic");
                return;
            }

            SaveTextToClipboard(_wallContextMenuContainer.MessageText);
        }

        private void SaveTextToClipboard(string text)
        {
            _game.Platform.ClipBoard.SetText(text);
        }

        private void ClearMenuContainer()
        {
            if (_wallContextMenuContainer != null)
            {
                // Unsubscribing before the reference is dropped stops the old container from
                // calling back into this controller.
                _wallContextMenuContainer.ContextMenuRemovedFromScene -= OnRemovedByContainer;
                _wallContextMenuContainer = null;
            }
        }

        protected override void OnStop() 
        {
            ClearMenuContainer();

            if (_menuPresenter != null)
            {
                // Skips Dispose when the view container has already been disposed.
                if (!_menuPresenter.ViewContainer.IsDisposed)
                {
                    _menuPresenter.ViewContainer.Dispose();
                }

                _menuPresenter.OnCopyClicked -= CopyHandler;
                _menuPresenter.OnRemove -= OnMenuCanceled;

                // With the field cleared, the next PreparePresenter call creates a new presenter
                // and subscribes to it again.
                _menuPresenter = null;
            }
        }

        protected override void OnDispose() { }
    }
}
