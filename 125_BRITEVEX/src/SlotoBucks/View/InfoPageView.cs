/*
 * Shows a paged information popup in which each page is a child state of the pages node's state
 * machine. The next and back buttons move a current index forward or backward, wrap it around at
 * either end and post a page_N event for the new index. The back-to-game button closes the popup
 * with no result. InitializeComponents looks up the nodes by id, and the constructor then wires
 * the buttons and reads the page count from those nodes.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.SlotoBucks.View
{
    [SceneResource("SlotoBucks/Popups/InformationPages/sceneInformationScreen@.object")]
    public class InfoPageView : PopupV3<Unit>
    {
        /// <summary>
        /// Static, so every instance shares one count, and each newly constructed view overwrites
        /// it with the page count of its own scene.
        /// </summary>
        private static int pagesAmount;
        /// <summary>
        /// Zero-based index of the shown page, changed only by the stepping methods; posting events
        /// through Pages_Page0 to Pages_Page2 does not update it.
        /// </summary>
        private int _currentPage = 0;

        public ButtonNode _btn_backToGame;
        public ButtonNode _back;
        public ButtonNode _next;
        public ControlNode _pages;
        public ControlNode _sound_button_1;
        
        public BitmapTextNode _txt_buyBtn;
        public BitmapTextNode _txt_title0;
        
        public InfoPageView(ContainerNode node, IHierarchicContentManager contentManager) : base(
            node,
            contentManager)
        {
            // Handlers are attached to fields that InitializeComponents assigns, so those fields
            // must already be set when this body runs.
            _btn_backToGame.Clicked += () => DoClose(Unit.Nothing);
            _back.Clicked += ShowPreviousPage;
            _next.Clicked += ShowNextPage;

            // The number of child states in the pages state machine is taken as the number of
            // pages.
            pagesAmount = _pages.StateMachine.Children.Count;
        }

        private void ShowNextPage()
        {
            _currentPage++;
            // Wraps forward: with 3 pages, index 2 becomes 3, which is past the last page, so it
            // returns to 0.
            if (_currentPage > pagesAmount - 1)
                _currentPage = 0;
            
            ShowPage(_currentPage);
        }

        private void ShowPreviousPage()
        {
            _currentPage--;
            // Wraps backward: with 3 pages, index 0 becomes -1, which is set to 2.
            if (_currentPage < 0)
                _currentPage = pagesAmount - 1;
            
            ShowPage(_currentPage);
        }
        
        private void ShowPage(int pageIndex)
        {
            // The event name is built from the index, for example page_2, so the state machine's
            // events must follow this naming.
            _pages.PostStateMachineEvent($"page_{pageIndex}");
        }
        
        public void Btn_backToGame_Up()
        {
            _btn_backToGame.PostStateMachineEvent("up");
        }

        public void Back_Up()
        {
            _back.PostStateMachineEvent("up");
        }
        
        public void Back_Dim()
        {
            _back.PostStateMachineEvent("dim");
        }
        
        public void Next_Up()
        {
            _next.PostStateMachineEvent("up");
        }
        
        public void Next_Dim()
        {
            _next.PostStateMachineEvent("dim");
        }
        
        public void Pages_Page0()
        {
            _pages.PostStateMachineEvent("page_0");
        }
        
        public void Pages_Page1()
        {
            _pages.PostStateMachineEvent("page_1");
        }
        
        public void Pages_Page2()
        {
            _pages.PostStateMachineEvent("page_2");
        }
        
        public void Sound_button_1_Default()
        {
            _sound_button_1.PostStateMachineEvent("default");
        }
        
        public void Sound_button_1_Play()
        {
            _sound_button_1.PostStateMachineEvent("play");
        }

        protected override void InitializeComponents()
        {
            _btn_backToGame = _sceneObject.FindById<ButtonNode>("btn_backToGame");
            _back = _sceneObject.FindById<ButtonNode>("back");
            _next = _sceneObject.FindById<ButtonNode>("next");
            _pages = _sceneObject.FindById<ControlNode>("pages");
            _sound_button_1 = _sceneObject.FindById<ControlNode>("sound_button_1");
            // Both text nodes are searched under the pages node, so the pages node has to be found
            // first.
            _txt_buyBtn = _pages.FindById<BitmapTextNode>("txt_buyBtn");
            _txt_title0 = _pages.FindById<BitmapTextNode>("txt_title0");

            base.InitializeComponents();
        }
    }
}
