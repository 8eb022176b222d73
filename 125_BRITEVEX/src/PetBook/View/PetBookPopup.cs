/*
 * Runs the main pet book popup over pages supplied by an IPagesController. EarlyInit must set that
 * controller before WithData, because WithData's InitComponents reads it for the page count and
 * the pages to initialize. WithData resets state, finds scene nodes, wires buttons and can jump
 * straight to a completed page. Navigation steps through enabled pages only, wraps at both ends
 * and writes the shown position back to the controller. A completed page freezes navigation and
 * the store until the owner re-enables them, and a separate latch can keep the store off longer.
 */
using System;
using System.Linq;
using SF.Common.Utils;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using BRITEVEX.PetBook.Controllers;
using BRITEVEX.PetBook.Extensions;
using BRITEVEX.PetBook.Models;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.TextValueFormatter;

namespace BRITEVEX.PetBook.View
{
    public class PetBookPopup : PopupV3<bool>
    {
        private ControlNode _popupControlNode;
        private ControlNode _pagesControlNode;
        private ControlNode _completionPagesControlNode;

        /// <summary>
        /// Position among enabled pages, not among all pages. ShowPage resets it to the shown
        /// position, so it is back in range after every step.
        /// </summary>
        private int _currentPageIndex;

        private BitmapTextNode _pagesCountText;
        private BitmapTextNode _pageIndexText;

        /// <summary>
        /// Short range formatter used only by SetAverageTotalBet.
        /// </summary>
        private readonly IValueFormatter _formatter = new RangeFormatContainer(RangeFormatterInfoPresets.ShortDoubleRangeFormatterInfos);
        private IPagesController _pagesController;

        private BitmapTextNode _averageBetText;
        /// <summary>
        /// Set by WithData and read by ProceedAfterAppearAnimations to decide whether to raise the
        /// store event.
        /// </summary>
        private bool _needOpenPetStore;

        private ButtonNode _nextButton;
        private ButtonNode _prevButton;
        private PetBookAttentionButton _closeButton;
        private ButtonNode _infoButton;
        private ButtonNode _storeButton;

        /// <summary>
        /// Latch that stops EnableStoreButton, and so EnableButtons, from re-enabling the store.
        /// Only ForceEnableStoreButton and WithData clear it.
        /// </summary>
        private bool _forceDisabledStoreButton;

        /// <summary>
        /// All three events start with an empty handler, so raising them never needs a subscriber.
        /// </summary>
        public event Action OnReadyToShow = () => { };
        public event Action InfoButtonClicked = () => { };
        public event Action StoreButtonClicked = () => { };

        public PetBookPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
        }

        public void EarlyInit(IPagesController pagesController)
        {
            _pagesController = pagesController;
        }

        public PetBookPopup WithData(bool openStore, PageModel startPage)
        {
            // The index is zeroed here and again by SetPageIndex(0) inside InitComponents, before
            // any start page moves it.
            _currentPageIndex = 0;
            _needOpenPetStore = openStore;
            _forceDisabledStoreButton = false;

            // Handlers are re-attached on every call, replacing any earlier subscriptions on this
            // instance.
            InitComponents();
            // A null start page leaves the popup on its first page. Otherwise the page opens in
            // its completed state, which locks the buttons.
            if (startPage != null)
            {
                OpenCompletedPage(startPage);
            }
            return this;
        }

        private void InitComponents()
        {
            _popupControlNode = Scene.BfSearch<ControlNode>(PetBookUIConstants.PopUpRootId);
            _pagesControlNode = Scene.BfSearch<ControlNode>(PetBookUIConstants.PagesId);
            _completionPagesControlNode = Scene.BfSearch<ControlNode>(PetBookUIConstants.CompletionPagesId);
            _pagesCountText = Scene.BfSearch<BitmapTextNode>(PetBookUIConstants.PagesCountId);
            _pageIndexText = Scene.BfSearch<BitmapTextNode>(PetBookUIConstants.PageIndexId);
            _averageBetText = Scene.BfSearch<BitmapTextNode>(PetBookUIConstants.AverageBetTextId);

            // The count shown covers enabled pages only, the same range the next and prev buttons
            // cycle through.
            if (_pagesCountText != null)
            {
                var pagesCount = GetEnabledPagesCount();
                _pagesCountText.ChangeText(pagesCount);
            }
            SetPageIndex(0);

            _nextButton = Scene.BfSearch<ButtonNode>(PetBookUIConstants.NextButtonId);
            if (_nextButton != null)
            {
                _nextButton.Clicked -= ShowNextPage;
                _nextButton.Clicked += ShowNextPage;
            }

            _prevButton = Scene.BfSearch<ButtonNode>(PetBookUIConstants.PrevButtonId);
            if (_prevButton != null)
            {
                _prevButton.Clicked -= ShowPrevPage;
                _prevButton.Clicked += ShowPrevPage;
            }

            var closeBtnNode = Scene.BfSearch<WidgetNode>(PetBookUIConstants.ClosePopUpButtonId);
            var closeButtonCreated = _closeButton == null;
            if (closeButtonCreated)
            {
                _closeButton = new PetBookAttentionButton(closeBtnNode, PetBookUIConstants.ClosePopUpButtonGlowState);
            }
            // The close button is created once per instance; the close node itself is used
            // without a null check, unlike the other buttons.
            if (closeButtonCreated && _closeButton != null)
            {
                _closeButton.OnClick += () => DoClose(false);
            }
                      
            var playButton = Scene.BfSearch<ButtonNode>(PetBookUIConstants.PlayButtonId);
            if(playButton != null)
            {
                playButton.Clicked -= CloseFromPlayButton;
                playButton.Clicked += CloseFromPlayButton;
            }

            _infoButton = Scene.BfSearch<ButtonNode>(PetBookUIConstants.InfoButtonId);
            if (_infoButton != null)
            {
                _infoButton.Clicked -= ShowInfoPage;
                _infoButton.Clicked += ShowInfoPage;              
            }

            _storeButton = Scene.BfSearch<ButtonNode>(PetBookUIConstants.OpenStoreButtonId);
            if (_storeButton != null)
            {
                _storeButton.Clicked -= OpenStore;
                _storeButton.Clicked += OpenStore; 
            }            

            // Each page receives the popup root node to set up its art, and this runs on every
            // WithData call.
            foreach(var page in _pagesController.GetPages())
            {
                page.InitArt(_popupControlNode);
            }   
        }

        private void CloseFromPlayButton()
        {
            DoClose(false);
        }

        private int GetEnabledPagesCount()
        {
            return _pagesController.GetEnabledPagesCount();
        }

        private void ShowInfoPage()
        {
            InfoButtonClicked?.Invoke();
        }

        private void OpenStore()
        {
            StoreButtonClicked?.Invoke();
        }

        private void ShowNextPage()
        {
            _currentPageIndex++;
            // Example with 3 enabled pages: from position 2 the index becomes 3, and 3 % 3 = 0.
            // ShowPage then resets the index to 0, wrapping to the first page.
            ShowPage(_currentPageIndex % GetEnabledPagesCount());
        }

        private void ShowPrevPage()
        {
            _currentPageIndex--;

            var pagesCount = GetEnabledPagesCount();
            // Stepping back from 0 gives -1, then -1 + 3 = 2 with 3 enabled pages, so the popup
            // wraps to the last one.
            if (_currentPageIndex < 0)
            {
                _currentPageIndex = _currentPageIndex + pagesCount;
            }
  
            ShowPage(_currentPageIndex % pagesCount);
        }

        private void ShowPage(int pageIndex)
        {
            // The enabled list is rebuilt from the controller on every call. The state name uses
            // the page's ArtId rather than its position: if the second enabled page has ArtId 5,
            // this posts "page_5" and shows "2".
            var page = _pagesController
                .GetPages()
                .Where(a => a.IsEnabled)
                .ToList()[pageIndex];
            var pageState = string.Format(PetBookUIConstants.PageStateFormat, page.ArtId);
            _pagesControlNode.PostStateMachineEvent(pageState);

            SetPageIndex(pageIndex);
            // The controller receives the position among enabled pages, not an index into
            // GetPages.
            _pagesController.CurrentPageIndex = pageIndex;
        }

        public void SetPageIndex(int pageIndex)
        {
            _currentPageIndex = pageIndex;
            if (_pageIndexText != null)
            {
                // Displayed numbering is one-based, so position 0 shows "1".
                var txt = (pageIndex + 1).ToString();
                _pageIndexText.ChangeText(txt);
            }
        }

        public override void OnShow()
        {
            base.OnShow();

            OnReadyToShow();
        }

        public void ProceedAfterAppearAnimations()
        {
            // Raises StoreButtonClicked directly, the same event the store button raises, without
            // checking the store button's disabled state.
            if (_needOpenPetStore)
            {
                OpenStore();
            }   
        }

        public void SetAverageTotalBet(double averageTotalBet)
        {
            if (_averageBetText != null)
            {
                // Bets that IsInsignificant judges negligible at 0.01 clear the text instead of
                // showing a formatted number.
                var txt = averageTotalBet.IsInsignificant(0.01) ? string.Empty : _formatter.Format(averageTotalBet);
                _averageBetText.ChangeText(txt);
            }
        }

        public void OpenCompletedPage(PageModel pageModel)
        {
            // Nothing else happens when the page is not among the enabled pages, since OpenPage
            // then returns false.
            var opened = OpenPage(pageModel);
            if (opened)
            {
                // Force-disabling the store keeps it off even after a later EnableButtons, until
                // ForceEnableStoreButton runs.
                DisableButtons();
                ForceDisableStoreButton();

                pageModel.View.Glow();
                _closeButton.Attention();

                if (_completionPagesControlNode != null)
                {
                    var pageCompletionState =
                        string.Format(PetBookUIConstants.PageCompletionStateFormat, pageModel.ArtId);
                    // The completion animation task is started and not awaited.
                    _completionPagesControlNode.PostStateMachineEventAsync(pageCompletionState);
                }
            }
        }

        public bool OpenPage(PageModel pageModel)
        {
            var enabledPages = _pagesController.GetPages().Where(a => a.IsEnabled).ToList();
            // IndexOf searches the enabled pages only. A disabled page yields -1, and the method
            // returns false without changing the shown page.
            var index = enabledPages.IndexOf(pageModel);
            if (index >= 0)
            {
                _currentPageIndex = index;
                ShowPage(index);
                return true;
            }
            return false;
        }

        public void DisableButtons()
        {
            // DisableButton and EnableButton use the node directly, so the next, prev, info and
            // store buttons must all have been found in the scene.
            DisableButton(_nextButton);
            DisableButton(_prevButton);
            DisableButton(_infoButton);

            DisableStoreButton();
        }

        public void EnableButtons()
        {
            EnableButton(_nextButton);
            EnableButton(_prevButton);
            EnableButton(_infoButton);

            // The store goes through EnableStoreButton, which respects the force-disable latch.
            EnableStoreButton();
        }

        public void DisableCloseButton()
        {
            _closeButton.Disable();
        }

        public void EnableCloseButton()
        {
            _closeButton.Enable();
        }

        private void DisableButton(ButtonNode buttonNode)
        {
            buttonNode.Disabled = true;
            buttonNode.PostStateMachineEvent(PetBookUIConstants.DisableState);
        }

        private void EnableButton(ButtonNode buttonNode)
        {
            buttonNode.Disabled = false;
            buttonNode.PostStateMachineEvent(PetBookUIConstants.UpState);
        }

        public void AnimatePagesCounters()
        {
            var enabledPagesCount = GetEnabledPagesCount();
            var pages = _pagesController.GetPages();
            var enabledPages = pages.Where(a => a.IsEnabled).ToList();
            // Loops over all pages, disabled ones included. A disabled page has index -1 in
            // enabledPages, which never matches the non-negative modulo, so it is updated as not
            // current. Example: position 4 with 3 enabled pages marks enabled page 1.
            for (int i = 0; i < pages.Count; i++)
            {
                var pageModel = pages[i];
                // Marks the current page by comparing the page's position among enabled pages
                // against the current position.
                var currentPage = (enabledPages.IndexOf(pageModel) == _currentPageIndex % enabledPagesCount);
                pageModel.UpdateCounters(currentPage);
            }
        }

        protected override void OnBackButton()
        {
            // Back closes the popup only while the close button is enabled, so locking the close
            // button also blocks the back key.
            if (!_closeButton.IsDisabled)
            {
                base.OnBackButton();
            }
        }

        public void DisableStoreButton()
        {
            DisableButton(_storeButton);
        }

        public void EnableStoreButton()
        {
            if (!_forceDisabledStoreButton)
            {
                EnableButton(_storeButton);
            }
        }

        public void ForceDisableStoreButton()
        {
            _forceDisabledStoreButton = true;
            DisableStoreButton();
        }

        public void ForceEnableStoreButton()
        {
            _forceDisabledStoreButton = false;
            EnableStoreButton();
        }
    }
}
