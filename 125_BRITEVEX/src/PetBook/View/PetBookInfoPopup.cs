/*
 * Runs the info popup. OnInitialize finds the pages state machine and counts its children. It also
 * wires the next and back buttons to cycle through pages with wrap-around and hands the close
 * button to HandleCloseButton. WithData stores two counts that OnShow turns into a rules page
 * state, so it has to be called before the popup is shown.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using Monosyne.Ext;

namespace BRITEVEX.PetBook.View
{
    public class PetBookInfoPopup : PopupV3<bool>
    {
        /// <summary>
        /// Raw counter that ShowNextPage only increases. It is reduced modulo the page count when
        /// used and is never brought back into range.
        /// </summary>
        private int _currentPageIndex;
        private int _pagesCount;

        private ControlNode _pagesControlNode;
        private ControlNode _rulesStateMachine;

        private int _enabledPagesCount;
        private int _minPageCount;

        public PetBookInfoPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _pagesControlNode = Scene.BfSearch<ControlNode>(PetBookUIConstants.PagesId);
            _pagesCount = _pagesControlNode.Children.Count;

            var forwardButton = Scene.BfSearch<ButtonNode>(PetBookUIConstants.NextInfoButtonId);
            if (forwardButton != null)
            {
                forwardButton.Clicked += ShowNextPage;
            }

            var backButton = Scene.BfSearch<ButtonNode>(PetBookUIConstants.PrevInfoButtonId);
            if (backButton != null)
            {
                backButton.Clicked += ShowPrevPage;
            }

            var closeButton = Scene.BfSearch<ButtonNode>(PetBookUIConstants.CloseInfoButtonId);
            if (closeButton != null)
            {
                HandleCloseButton(closeButton);
            }
            _rulesStateMachine = Scene.BfSearch<ControlNode>(PetBookUIConstants.RulesId);
        }

        private void ShowNextPage()
        {
            // Example with 4 pages: index 5 shows page 5 % 4 = 1, posting "page_1".
            _currentPageIndex++;
            ShowPage(_currentPageIndex % _pagesCount);
        }

        private void ShowPrevPage()
        {
            _currentPageIndex--;

            var pagesCount = _pagesCount;
            // Stepping back from 0 gives -1, which becomes -1 + 4 = 3 with 4 pages, so the popup
            // wraps to the last page.
            if (_currentPageIndex < 0)
            {
                _currentPageIndex = _currentPageIndex + pagesCount;
            }

            ShowPage(_currentPageIndex % pagesCount);
        }

        private void ShowPage(int pageIndex)
        {
            var pageState = string.Format(PetBookUIConstants.PageStateFormat, pageIndex);
            _pagesControlNode.PostStateMachineEvent(pageState);
        }
        
        public override void OnShow()
        {
            base.OnShow();
            if (_rulesStateMachine != null)
            {
                // Example: 5 enabled pages and a minimum of 3 post "rules_2". Without WithData
                // both values are 0, and "rules_0" is posted.
                var pageIndex = _enabledPagesCount - _minPageCount;
                _rulesStateMachine.PostStateMachineEvent(string.Format(PetBookUIConstants.RulesPageFormat, pageIndex));
            }
        }
        
        public PetBookInfoPopup WithData(int enabledPagesCount, int minPageCount)
        {
            _enabledPagesCount = enabledPagesCount;
            _minPageCount = minPageCount;
            return this;
        }
    }
}
