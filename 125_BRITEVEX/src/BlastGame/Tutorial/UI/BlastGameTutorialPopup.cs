/*
 * Shows a paged tutorial popup whose images and texts are filled in from named dynamic assets, and
 * lets the player page through it with arrow buttons or swipes. The constructor builds two lookup
 * tables from asset keys to handlers, each of which places a stream as an image node or sets a
 * text block, and it wires the close button. WithData must be called before paging works: it adds
 * the first cover image, picks a four- or five-page layout with the matching page-number
 * indicator, builds the paginator over the page nodes and subscribes to page switches and swipes.
 * UpdateView keeps one listed page visible and reports its Id to the active indicator, and Dispose
 * removes both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.Utils;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.BlastGame.Tutorial.UI
{
    /// <summary>
    /// Binds the class to its scene object; the public nodes below are resolved from that scene by
    /// Id in InitializeComponents.
    /// </summary>
    [SceneResource("BlastGame/Tutorial/sceneBlastGameTutorial@.object", ScreenConstructor.Windowed, SceneVersion.v2)]
    public class BlastGameTutorialPopup : PopupV3<Monosyne.Unit>, ICustomizableViewItem
    {
        /// <summary>
        /// Maps a graphic asset key to a handler that consumes the asset's stream; the table is
        /// built once in the constructor and exposed unchanged through CustomGraphicAssetsHandlers.
        /// </summary>
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
        /// <summary>
        /// Maps a text asset key to a handler that writes the string into one text node.
        /// </summary>
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers;

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers {
            get { return _customGraphicAssetsHandlers; }
        }

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers {
            get { return _customTextsAssetsHandlers; }
        }

        public BlastGameTutorialPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager) {
            // The lambdas read the node fields when they are invoked, not when the dictionary is
            // built, so a handler works only once InitializeComponents has resolved its target
            // node. Each image handler adds a new child under its node without removing earlier
            // ones, so delivering the same key twice stacks two images.
            _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>> {
                { "progressIconUrl", s => SetImage(_renderTargetIcon, s) },
                { "grandWinIconUrl", SetGrandWinIcon },
                { "extraPickIconUrl", s => SetImage(_page1ExtraPick, s) },
                { "tutorialPage2ExtraPicksUrl", s => SetImage(_page2ExtraPics, s) },
                { "tutorialPage3PrizeUrl", s => SetImage(_page3Prize, s) },
                { "tutorialPage3PrizeInBoardsProgressUrl", s => SetImage(_page3PrizeInProgressBar, s) }
            };
            // Texts go into existing text renderers, so a repeated key simply overwrites the
            // previous string.
            _customTextsAssetsHandlers = new Dictionary<string, Action<string>> {
                 { "tutorialPage0CollectItemsName", s => _page0TxtCollecttxt.TextBlockRenderer.Text = s },
                 { "tutorialPage3PrizeName", s => _page3TxtPrizetxt.TextBlockRenderer.Text = s },
                 { "tutorialPage3BoardsProgress", s => _txtProgress.TextBlockRenderer.Text = s }
            };
            // The close button is wired here rather than in WithData, so the popup can be closed
            // even if paging is never set up.
            HandleCloseButton(_btnClose);
        }

        /// <summary>
        /// One grand-win asset feeds two pages; each of the two image nodes gets its own copy of
        /// the stream's contents.
        /// </summary>
        private void SetGrandWinIcon(Stream stream) {
            var buffer = new MemoryStream();
            // Copies from the stream's current position to its end; the source stream is left
            // consumed and is not disposed here.
            stream.CopyTo(buffer);
            var bytes = buffer.ToArray();
            // Both MemoryStreams wrap the same byte array but keep separate read positions, so
            // each image node reads the whole image from the start.
            SetImage(_page0GrandWin, new MemoryStream(bytes));
            SetImage(_page2GrandWin, new MemoryStream(bytes));
        }

        /// <summary>
        /// firstCoverImageAsset goes into page 1's cover slot; withJackpotPage selects the
        /// five-page layout that includes page4.
        /// </summary>
        public void WithData(Stream firstCoverImageAsset, bool withJackpotPage) {
            SetImage(_page1ItemCover, firstCoverImageAsset);
            InitPaginator(withJackpotPage);
        }

        /// <summary>
        /// Both branches keep _tutorialPages, the navigation state posted by Navigation_FourBtn or
        /// Navigation_FiveBtn, and _navigationNode in step; pairing the four-page indicator with
        /// five pages would send page Ids to the wrong control.
        /// </summary>
        private void InitPaginator(bool withJackpotPage) {
            if (withJackpotPage) {
                _tutorialPages = new[] { _page0, _page1, _page2, _page3, _page4 };
                Navigation_FiveBtn();
                _navigationNode = _pageNumberFiveBtn;
            } else {
                _tutorialPages = new[] { _page0, _page1, _page2, _page3 };
                // page4 is not in the four-page list, so UpdateView would never hide it; it is
                // hidden here explicitly.
                _page4.Visible = false;
                Navigation_FourBtn();
                _navigationNode = _pageNumberFourBtn;
            }
            _listPaginator = new ListPaginator<ContainerNode>(_tutorialPages);
            // The arrow buttons and the three arrow-state callbacks must belong to the same
            // indicator as _navigationNode. Each trio covers previous up with next dimmed,
            // previous dimmed with next up, and both up.
            _paginatorComponent = withJackpotPage ? new PaginatorComponent<ContainerNode>(_listPaginator, _pageNumberFiveBtnbtnArrowPrevious, _pageNumberFiveBtnbtnArrowNext, ShowFivePrevious, ShowFiveNext, ShowFiveAll)
                : new PaginatorComponent<ContainerNode>(_listPaginator, _pageNumberFourBtnbtnArrowPrevious, _pageNumberFourBtnbtnArrowNext, ShowFourPrevious, ShowFourNext, ShowFourAll);
            // SwitchClicked passes the newly selected page, which UpdateView then shows.
            _paginatorComponent.SwitchClicked += UpdateView;
            // Shows the paginator's starting page at once instead of waiting for the first switch.
            UpdateView(_paginatorComponent.CurrentViewModel);
            // Swipes are subscribed only here; each call to WithData rebuilds the paginator and
            // adds one more subscription.
            _swipe.TouchEvent += OnTouchEvent;
        }

        /// <summary>
        /// Sets the previous arrow to up and the next arrow to dimmed; ShowFourPrevious does the
        /// same on the four-page indicator.
        /// </summary>
        private void ShowFivePrevious() {
            PageNumberFiveBtnbtnArrowPrevious_Up();
            PageNumberFiveBtnbtnArrowNext_Dimmed();
        }

        private void ShowFiveNext() {
            PageNumberFiveBtnbtnArrowPrevious_Dimmed();
            PageNumberFiveBtnbtnArrowNext_Up();
        }

        /// <summary>
        /// Both arrows up; the Four variant mirrors this for the four-page indicator.
        /// </summary>
        private void ShowFiveAll() {
            PageNumberFiveBtnbtnArrowPrevious_Up();
            PageNumberFiveBtnbtnArrowNext_Up();
        }

        private void ShowFourPrevious() {
            PageNumberFourBtnbtnArrowPrevious_Up();
            PageNumberFourBtnbtnArrowNext_Dimmed();
        }

        private void ShowFourNext() {
            PageNumberFourBtnbtnArrowPrevious_Dimmed();
            PageNumberFourBtnbtnArrowNext_Up();
        }

        private void ShowFourAll() {
            PageNumberFourBtnbtnArrowPrevious_Up();
            PageNumberFourBtnbtnArrowNext_Up();
        }

        /// <summary>
        /// Hides every page in the current list, then shows the selected one, so exactly one listed
        /// page is visible. The page's Id, such as "page2", is posted as a ParamEvent to the active
        /// indicator's state machine.
        /// </summary>
        private void UpdateView(ContainerNode pageViewModel) {
            foreach (var page in _tutorialPages) {
                page.Visible = false;
            }
            pageViewModel.Visible = true;
            _navigationNode.StateMachine.SendEvent(new ParamEvent<string>(pageViewModel.Id));
        }

        private void OnTouchEvent(WidgetNode widget, AbstractTouchEvent e) {
            // Only swipe events are handled; other touch events fall through without being
            // accepted.
            var swipeEvent = e as SwipeEvent;
            if (swipeEvent != null) {
                // A left swipe advances and a right swipe goes back; a swipe in any other
                // direction is still accepted but changes nothing.
                if (swipeEvent.Direction == SwipeDirection.Left) {
                    MoveForward();
                } else if (swipeEvent.Direction == SwipeDirection.Right) {
                    MoveBackwards();
                }
                e.Accept();
            }
        }

        private void MoveBackwards() {
            // Guarded so a swipe past the first or last page is ignored rather than passed on to
            // the paginator.
            if (_listPaginator.CanMoveBackwards) {
                _listPaginator.MoveBackwards();
            }
        }

        private void MoveForward() {
            if (_listPaginator.CanMoveForward) {
                _listPaginator.MoveForward();
            }
        }

        /// <summary>
        /// Wraps the stream in a new ImageStreamNode built for this popup's Game and appends it as
        /// a child; existing children are kept.
        /// </summary>
        private void SetImage(ContainerNode containerNode, Stream stream) {
            var imageStreamNode = new ImageStreamNode(Game);
            imageStreamNode.SetStream(stream);
            containerNode.AddChild(imageStreamNode);
        }

        /// <summary>
        /// The paginator component exists only after WithData, hence the null check; removing
        /// OnTouchEvent does nothing if it was never added.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                _swipe.TouchEvent -= OnTouchEvent;
                if (_paginatorComponent != null) {
                    _paginatorComponent.SwitchClicked -= UpdateView;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// These four stay null until WithData runs InitPaginator.
        /// </summary>
        private ContainerNode[] _tutorialPages;
        private IPaginator<ContainerNode> _listPaginator;
        private PaginatorComponent<ContainerNode> _paginatorComponent;
        private ControlNode _navigationNode;

        /// <summary>
        /// Scene nodes, assigned by InitializeComponents from the scene hierarchy.
        /// </summary>
        public ContainerNode _tutorialContainer;
        public ControlNode _navigation;
        public ButtonNode _btnClose;
        public ContainerNode _pages;
        public WidgetNode _swipe;
        public RenderTargetNode _renderTargetIcon;
        public ControlNode _pageNumberFourBtn;
        public ControlNode _pageNumberFiveBtn;
        public ContainerNode _page0;
        public ContainerNode _page1;
        public ContainerNode _page2;
        public ContainerNode _page3;
        public ContainerNode _page4;
        public ContainerNode _page0GrandWin;
        public ContainerNode _page0TxtCollect;
        public ContainerNode _page1ExtraPick;
        public ContainerNode _page1ItemCover;
        public ContainerNode _page2GrandWin;
        public ContainerNode _page2ExtraPics;
        public ContainerNode _page3BordAmount;
        public ContainerNode _page3PrizeInProgressBar;
        public ContainerNode _page3Prize;
        public ContainerNode _page3TxtPrize;
        public ButtonNode _pageNumberFourBtnbtnArrowPrevious;
        public ButtonNode _pageNumberFiveBtnbtnArrowPrevious;
        public ButtonNode _pageNumberFourBtnbtnArrowNext;
        public ButtonNode _pageNumberFiveBtnbtnArrowNext;
        public MultilineBitmapTextNode _txtProgress;
        public MultilineBitmapTextNode _page0TxtCollecttxt;
        public MultilineBitmapTextNode _page3TxtPrizetxt;

        /// <summary>
        /// Each helper below posts one named event to one node's state machine; these two switch
        /// the navigation node between its four- and five-indicator states.
        /// </summary>
        public void Navigation_FourBtn() {
    		this._navigation.PostStateMachineEvent("fourBtn");
        }

        public void Navigation_FiveBtn() {
    		this._navigation.PostStateMachineEvent("fiveBtn");
        }

        public void PageNumberFourBtn_Page0() {
    		this._pageNumberFourBtn.PostStateMachineEvent("page0");
        }

        public void PageNumberFourBtn_Page1() {
    		this._pageNumberFourBtn.PostStateMachineEvent("page1");
        }

        public void PageNumberFourBtn_Page2() {
    		this._pageNumberFourBtn.PostStateMachineEvent("page2");
        }

        public void PageNumberFourBtn_Page3() {
    		this._pageNumberFourBtn.PostStateMachineEvent("page3");
        }

        /// <summary>
        /// The arrow helpers post "up" or "dimmed" and are called by the ShowFour and ShowFive
        /// callbacks.
        /// </summary>
        public void PageNumberFourBtnbtnArrowPrevious_Up() {
    		this._pageNumberFourBtnbtnArrowPrevious.PostStateMachineEvent("up");
        }

        public void PageNumberFourBtnbtnArrowPrevious_Dimmed() {
    		this._pageNumberFourBtnbtnArrowPrevious.PostStateMachineEvent("dimmed");
        }

        public void PageNumberFourBtnbtnArrowNext_Up() {
    		this._pageNumberFourBtnbtnArrowNext.PostStateMachineEvent("up");
        }

        public void PageNumberFourBtnbtnArrowNext_Dimmed() {
    		this._pageNumberFourBtnbtnArrowNext.PostStateMachineEvent("dimmed");
        }

        public void PageNumberFiveBtn_Page0() {
    		this._pageNumberFiveBtn.PostStateMachineEvent("page0");
        }

        public void PageNumberFiveBtn_Page1() {
    		this._pageNumberFiveBtn.PostStateMachineEvent("page1");
        }

        public void PageNumberFiveBtn_Page2() {
    		this._pageNumberFiveBtn.PostStateMachineEvent("page2");
        }

        public void PageNumberFiveBtn_Page3() {
    		this._pageNumberFiveBtn.PostStateMachineEvent("page3");
        }

        public void PageNumberFiveBtn_Page4() {
    		this._pageNumberFiveBtn.PostStateMachineEvent("page4");
        }

        public void PageNumberFiveBtnbtnArrowPrevious_Up() {
    		this._pageNumberFiveBtnbtnArrowPrevious.PostStateMachineEvent("up");
        }

        public void PageNumberFiveBtnbtnArrowPrevious_Dimmed() {
    		this._pageNumberFiveBtnbtnArrowPrevious.PostStateMachineEvent("dimmed");
        }

        public void PageNumberFiveBtnbtnArrowNext_Up() {
    		this._pageNumberFiveBtnbtnArrowNext.PostStateMachineEvent("up");
        }

        public void PageNumberFiveBtnbtnArrowNext_Dimmed() {
    		this._pageNumberFiveBtnbtnArrowNext.PostStateMachineEvent("dimmed");
        }

        public void BtnClose_Up() {
    		this._btnClose.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Lookups go from parent to child, so a node must be found before anything that is
        /// searched inside it. The shared child Ids btnArrowPrevious, btnArrowNext and txt are told
        /// apart only by the parent they are searched under. base.InitializeComponents runs after
        /// every field is set.
        /// </summary>
        protected override void InitializeComponents() {
            this._tutorialContainer = _sceneObject.FindById<ContainerNode>("tutorialContainer");
            this._navigation = this._tutorialContainer.FindById<ControlNode>("navigation");
            this._btnClose = this._tutorialContainer.FindById<ButtonNode>("btnClose");
            this._pages = this._tutorialContainer.FindById<ContainerNode>("pages");
            this._swipe = this._tutorialContainer.FindById<WidgetNode>("swipe");
            this._renderTargetIcon = this._tutorialContainer.FindById<RenderTargetNode>("RenderTargetIcon");
            this._pageNumberFourBtn = this._navigation.FindById<ControlNode>("pageNumberFourBtn");
            this._pageNumberFiveBtn = this._navigation.FindById<ControlNode>("pageNumberFiveBtn");
            this._page0 = this._pages.FindById<ContainerNode>("page0");
            this._page1 = this._pages.FindById<ContainerNode>("page1");
            this._page2 = this._pages.FindById<ContainerNode>("page2");
            this._page3 = this._pages.FindById<ContainerNode>("page3");
            this._page4 = this._pages.FindById<ContainerNode>("page4");
            this._page0GrandWin = this._page0.FindById<ContainerNode>("page0GrandWin");
            this._page0TxtCollect = this._page0.FindById<ContainerNode>("page0TxtCollect");
            this._page1ExtraPick = this._page1.FindById<ContainerNode>("page1ExtraPick");
            this._page1ItemCover = this._page1.FindById<ContainerNode>("page1ItemCover");
            this._page2GrandWin = this._page2.FindById<ContainerNode>("page2GrandWin");
            this._page2ExtraPics = this._page2.FindById<ContainerNode>("page2ExtraPics");
            this._page3BordAmount = this._page3.FindById<ContainerNode>("page3BordAmount");
            this._page3PrizeInProgressBar = this._page3.FindById<ContainerNode>("page3PrizeInProgressBar");
            this._page3Prize = this._page3.FindById<ContainerNode>("page3Prize");
            this._page3TxtPrize = this._page3.FindById<ContainerNode>("page3TxtPrize");
            this._pageNumberFourBtnbtnArrowPrevious = this._pageNumberFourBtn.FindById<ButtonNode>("btnArrowPrevious");
            this._pageNumberFiveBtnbtnArrowPrevious = this._pageNumberFiveBtn.FindById<ButtonNode>("btnArrowPrevious");
            this._pageNumberFourBtnbtnArrowNext = this._pageNumberFourBtn.FindById<ButtonNode>("btnArrowNext");
            this._pageNumberFiveBtnbtnArrowNext = this._pageNumberFiveBtn.FindById<ButtonNode>("btnArrowNext");
            this._txtProgress = this._page3BordAmount.FindById<MultilineBitmapTextNode>("txtProgress");
            this._page0TxtCollecttxt = this._page0TxtCollect.FindById<MultilineBitmapTextNode>("txt");
            this._page3TxtPrizetxt = this._page3TxtPrize.FindById<MultilineBitmapTextNode>("txt");
            base.InitializeComponents();
        }
    }
}
