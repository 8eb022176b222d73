/*
 * Shows a paged paytable that the player flips through with next and back buttons or with left and
 * right swipes, and closes with a back-to-game button. The page count is read once from the child
 * count of the pages node's state machine. Each page change posts a page_N event to that state
 * machine, and the index wraps at both ends. Disposal detaches the touch handler and unloads the
 * content hierarchy.
 */
namespace BRITEVEX.Machines.UI.Popups
{
    #region

    using ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.UI;

    #endregion

    /// <summary>
    ///     This class implements common logic for paytables.
    /// </summary>
    [MachinesSceneResource("slot/popups/paytable/scene.object", SceneVersion.V1)]
    public class PaytablePopup : PopupV3<Unit>
    {
        protected int PageCount;

        private readonly ButtonNode _nextPageBtn;
        private readonly ButtonNode _prevPageBtn;
        private readonly ControlNode _page;
        /// <summary>
        /// Starts at zero and no event is posted, so the page shown on open is whatever the scene's
        /// initial state displays.
        /// </summary>
        private int _currentPage;
        private SoundPlayerNode _closeSoundSceneObject;

        public PaytablePopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager)
            : base(rootSceneObject, contentManager)
        {
            _sceneObject.BfSearch<ButtonNode>("back_to_game").Clicked += BackButtonOnClicked;
            _nextPageBtn = _sceneObject.BfSearch<ButtonNode>("next");
            _prevPageBtn = _sceneObject.BfSearch<ButtonNode>("back");
            _prevPageBtn.Clicked += ShowPreviousPage;
            _nextPageBtn.Clicked += ShowNextPage;
            _page = _sceneObject.BfSearch<ControlNode>("pages");
            PageCount = _page.StateMachine.Children.Count;

            // Sizes the touch area to the scene's bounding size so that swipes over the popup
            // reach OnTouchEvent.
            TouchableArea = new Rectangle(_sceneObject.BoundingRect.Size());
            TouchEvent += OnTouchEvent;
        }

        public PaytablePopup WithSoundsScene(AbstractNode sounds)
        {
            _closeSoundSceneObject = (SoundPlayerNode) sounds;
            return this;
        }

        protected void ShowPage(int index)
        {
            _page.PostStateMachineEvent("page_" + index);
        }

        protected override void Dispose(bool disposing)
        {
            TouchEvent -= OnTouchEvent;
            base.Dispose(disposing);
            if (disposing)
            {
                ContentManager.UnloadHierarchy();
            }
        }

        /// <summary>
        /// A left swipe advances and a right swipe goes back. Any swipe is accepted, even a
        /// vertical one, while other touch events are left unaccepted.
        /// </summary>
        private void OnTouchEvent(WidgetNode widget, Monosyne.Events.AbstractTouchEvent e)
        {
            var swipe = e as Monosyne.Events.SwipeEvent;
            if (swipe != null)
            {
                if (swipe.Direction == Monosyne.Input.SwipeDirection.Left)
                {
                    ShowNextPage();
                }
                else if (swipe.Direction == Monosyne.Input.SwipeDirection.Right)
                {
                    ShowPreviousPage();
                }
                e.Accept();
            }
        }

        private void BackButtonOnClicked()
        {
            if (_closeSoundSceneObject != null)
            {
                _closeSoundSceneObject.Stop();
                // Stopping first restarts the sound if it is still playing. Without a sounds
                // scene, the popup closes silently.
                _closeSoundSceneObject.Play();
            }
            DoClose(Unit.Nothing);
        }

        private void ShowPreviousPage()
        {
            _currentPage--;

            // Wraps around: with three pages, going back from page 0 lands on page 2, and
            // ShowNextPage mirrors this by going from 2 to 0.
            if (_currentPage < 0)
            {
                _currentPage = PageCount - 1;
            }
            ShowPage(_currentPage);
        }

        private void ShowNextPage()
        {
            _currentPage++;

            if (_currentPage > PageCount - 1)
            {
                _currentPage = 0;
            }
            ShowPage(_currentPage);
        }
    }
}
