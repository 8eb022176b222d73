/*
 * Multi-page rules popup that moves between pages by posting "page_N" events to the state machine
 * of the "pages" node. The next and back buttons wrap around a page count taken from that state
 * machine's children. Their handlers are unsubscribed on dispose.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.BonusGame.Common.Popups;
using ContentSystem;

namespace BRITEVEX.BonusGame.Controller.Popups
{
    public class RulesInfoPopup : PopupV3<Unit>,
                                  IBonusGamePopup
    {
        private readonly ButtonNode _nextPageBtn;
        private readonly ButtonNode _prevPageBtn;
        private readonly ControlNode _pages;
        private int _pageCount;
        private int _currentPage;

        public RulesInfoPopup(ContainerNode node, IHierarchicContentManager contentManager)
                : base(node, contentManager)
        {
            var closeButton = _sceneObject.FindById<ButtonNode>("btn_close");
            HandleCloseButton(closeButton);

            _nextPageBtn = _sceneObject.BfSearch<ButtonNode>("next");
            _prevPageBtn = _sceneObject.BfSearch<ButtonNode>("back");
            // Handlers are attached only when both buttons are found. Dispose repeats the same
            // check, so it removes exactly what was added.
            if(ChangePageButtonsExist())
            {
                _nextPageBtn.Clicked += ShowNextPage;
                _prevPageBtn.Clicked += ShowPreviousPage;
            }

            _pages = _sceneObject.BfSearch<ControlNode>("pages");
            // Without a pages node the count falls back to 1, so the index stays at 0 and no event
            // is posted.
            _pageCount = _pages?.StateMachine.Children.Count ?? 1;
        }


        public void WithData(object data)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if(ChangePageButtonsExist())
            {
                _nextPageBtn.Clicked -= ShowNextPage;
                _prevPageBtn.Clicked -= ShowPreviousPage;
            }

            base.Dispose(disposing);
        }

        private bool ChangePageButtonsExist()
        {
            return _nextPageBtn != null && _prevPageBtn != null;
        }

        private void ShowNextPage()
        {
            _currentPage++;
            // Example: with 3 pages, index 2 advances to 3, which exceeds 2, so it wraps to 0.
            if(_currentPage > _pageCount - 1)
            {
                _currentPage = 0;
            }

            _pages?.PostStateMachineEvent($"page_{_currentPage}");
        }

        private void ShowPreviousPage()
        {
            _currentPage--;
            if(_currentPage < 0)
            {
                // Going back from page 0 wraps to the last page, for example index 2 when there
                // are 3 pages.
                _currentPage = _pageCount - 1;
            }

            _pages?.PostStateMachineEvent($"page_{_currentPage}");
        }
    }
}
