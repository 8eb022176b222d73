/*
 * Drives the clan search popup: a filtered text field with search and cancel buttons, a scrolling
 * list of clans filled from outside through UpdateClanScrollData, a refresh button that appears at
 * the bottom of the list, and a not-found panel. The popup never searches itself; it raises
 * SearchDone with the current text from the search button, the cancel button, a closed soft-input
 * event on the field, and from clearing the text after an empty result. The constructor must build
 * the scroll before InitSearch, which subscribes to its scroll position, and a touch hook
 * registered while the keyboard is open hides the keyboard on outside touches.
 */
using System;
using System.Text.RegularExpressions;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Builders;
using BRITEVEX.Clans.Arena.ClanCreating.Settings;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.CommonViews.Items;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;

namespace BRITEVEX.Clans.Arena.ClanSearching.View
{
    [SceneResource("Clans/JoinVer2/sceneClansJoin@.object")]
    public partial class SearchingClanPopup : PopupV3<Unit>
    {
        private readonly IUIFactory _uiFactory;
        private readonly Game _game;
        private readonly TableNode _clanScroll;
        private readonly TouchHook _touchHook;
        /// <summary>
        /// Set only by UpdateClanScrollData, so it holds the enum's default until the first result
        /// arrives.
        /// </summary>
        private ClanSearchingResult _clanSearchingResult;
        /// <summary>
        /// One-shot gate: after an empty result, clearing the field raises SearchDone once, and
        /// typing any text re-arms it.
        /// </summary>
        private bool _canRefreshEmptyList;
        private bool _isShowRefreshButton;
        private bool _isKeyboardOpen;

        /// <summary>
        /// Empty default handlers let the popup raise these events without null checks when nobody
        /// has subscribed.
        /// </summary>
        public event Action CloseClicked = () => { };
        public event Action BackButtonClicked = () => { };
        public event Action<string> ClanItemClicked = a => { };
        public event Action<string> SearchDone = a => { };
        public event Action RefreshClicked = () => { };

        public SearchingClanPopup(ContainerNode node, IHierarchicContentManager contentManager, ClanScrollBuilder<ClanModel, ClanItemView> clanScrollBuilder, IUIFactory uiFactory,
            Game game, TouchHook.Factory touchHookFactory)
            : base(node, contentManager)
        {
            _canRefreshEmptyList = true;
            _isShowRefreshButton = true;

            _uiFactory = uiFactory;
            _game = game;

            _closeBtn.Clicked += () => ClosePopup();
            _backBtn.Clicked += () => BackButtonClicked();
            _refreshBtn.Clicked += () => RefreshClicked();

            // The list is sized to the clansList widget's bounding rect, and its items are created
            // through the binding built below.
            _clanScroll = clanScrollBuilder.BuildScroll(_clansList.BoundingRect.Size(), CreateDataViewBinding());
            _clansList.AddChild(_clanScroll);

            _touchHook = touchHookFactory.Invoke("SearchingClanPopup");
            _touchHook.Canceled += CloseKeyboard;
            // Touches on the field and on the search and cancel buttons are ignored, so they do
            // not cancel the hook and hide the keyboard.
            _touchHook.AddIgnoredObjects(_searchTxt, _searchBtn, _cancelBtn);

            Game.Platform.SoftInput.InputOpened += OnKeyboardOpened;
            Game.Platform.SoftInput.InputClosed += OnKeyboardClosed;

            ClansJoin_Show();
            InitSearch();
            SetData();
        }

        private void SetData()
        {
            _editor_view.TextLineRenderer.Watermark = _txt_Search_by_name_or_tag.GetVisualText();
        }

        private void OnScrollChanged(Vector2D position)
        {
            UpdateRefreshButton();
        }

        /// <summary>
        /// True when there is no scroll, otherwise when the viewport's lower edge reaches the end
        /// of the content; for example, offset 200 plus viewport 300 against content 500 gives 500
        /// &gt;= 500, so true.
        /// </summary>
        private bool IsInBottomOfScroll => _clanScroll == null ||
                                           _clanScroll.ContentOffset.Y + _clanScroll.ViewportSize.Height >=
                                           _clanScroll.ContentSize.Height;

        private void InitSearch()
        {
            _searchTxt.EditableText.MaxLength = 15;
            _searchTxt.EventOccured += (w, e) => e.FilterEvent<SoftInputEvent>(OnSoftInput);
            _searchTxt.EditableText.TextChanged += OnTextChanged;
            _searchTxt.TouchEvent += (b, e) => e.FilterEvent<LongTouchEvent>(SetSearchTextFromClipboard);
            _searchBtn.Clicked += OnSearchBtnClicked;
            _cancelBtn.Clicked += OnCancelBtnClicked;
            _clanScroll.ScrollBehaviour.ChangePosition += OnScrollChanged;

            UpdateSearchButtonState();
            UpdateRefreshButton();
        }

        private void OnCancelBtnClicked()
        {
            // The text-changed path is blocked here, so clearing runs the search only once below.
            _canRefreshEmptyList = false;
            _searchTxt.EditableText.Text = string.Empty;

            SearchDone(SearchText);
        }

        private void OnSearchBtnClicked()
        {
            // With the keyboard closed the button searches at once; with it open the button only
            // hides the keyboard, leaving SearchDone to OnSoftInput if the field then receives a
            // Closed soft-input event.
            if (!_isKeyboardOpen)
            {
                SearchDone(SearchText);
            }
            CloseKeyboard();
        }

        private void SetSearchTextFromClipboard()
        {
            _searchTxt.EditableText.Text = _game.Platform.ClipBoard.GetText();
        }

        public string SearchText => _searchTxt.EditableText.Text;

        private void OnTextChanged(string text)
        {
            // Every match of the creation settings pattern is removed, and the result is written
            // back into the field before the buttons are updated from it.
            _searchTxt.EditableText.Text = Regex.Replace(text, ClanCreatingSettings.AllowedSymbolsForCreating, string.Empty);

            UpdateSearchButtonState();
            UpdateCancelButtonState();
            UpdateSearchDoneEvent();
        }

        private void UpdateCancelButtonState()
        {
            if (string.IsNullOrEmpty(SearchText))
            {
                CancelContainer_Default();
                return;
            }

            CancelContainer_ShowCancel();
        }

        private void UpdateSearchDoneEvent()
        {
            if (string.IsNullOrEmpty(SearchText))
            {
                // Example: a search returned no clans, and the user types and then deletes
                // everything; the empty text raises SearchDone once to reload the list, and
                // further empty edits stay silent until text is entered again.
                if (_clanSearchingResult == ClanSearchingResult.Empty && _canRefreshEmptyList)
                {
                    _canRefreshEmptyList = false;
                    SearchDone(SearchText);
                }
            }
            else
            {
                _canRefreshEmptyList = true;
            }
        }

        private void UpdateSearchButtonState()
        {
            if (string.IsNullOrEmpty(SearchText))
            {
                SearchBtn_Disable();
                return;
            }

            SearchBtn_Up();
        }

        private void UpdateRefreshButton()
        {
            // Nothing is shown or toggled until the first data model is set.
            if (_clanScroll?.DataModel == null)
            {
                return;
            }

            if (_isShowRefreshButton)
            {
                // The button appears only while the list is scrolled to its bottom, and only when
                // SetVisibilityRefreshButton has allowed it.
                _refreshBtn.Hidden = !IsInBottomOfScroll;
            }
            else
            {
                _refreshBtn.Hidden = true;
            }

            if (!_refreshBtn.Hidden)
            {
                ClanListContainer_RefreshOn();
            }
            else
            {
                ClanListContainer_RefreshOff();
            }
        }

        public void SetVisibilityRefreshButton(bool isVisible)
        {
            _isShowRefreshButton = isVisible;
        }

        private void OnSoftInput(SoftInputEvent e)
        {
            if (e.State == SoftInputState.Closed)
            {
                SearchDone(SearchText);
            }
        }

        private DataViewBindingEx CreateDataViewBinding()
        {
            var dataViewBinding = new DataViewBindingEx();
            dataViewBinding.Bind<ClanModel, ClanItemView>();
            dataViewBinding.RegisterViewFactory(CreateClanItemView);

            return dataViewBinding;
        }

        private ClanItemView CreateClanItemView()
        {
            var view = _uiFactory.CreateAndInitialize<ClanItemView>();
            view.ClanItemClicked += id => ClanItemClicked(id);

            return view;
        }

        public void UpdateClanScrollData(ClanModel[] clans)
        {
            // Each update replaces the whole model and scrolls back to the top before the empty or
            // full state is chosen.
            var dataModel = new WrappedListModel<ClanModel>(clans);
            _clanScroll.DataModel = dataModel;
            _clanScroll.ContentOffset = Vector2D.Zero;

            // An empty array shows the not-found panel and arms the empty-list refresh in
            // UpdateSearchDoneEvent.
            if (clans.Length == 0)
            {
                _clanSearchingResult = ClanSearchingResult.Empty;
                NotFoundClans_ShowNotFound();
            }
            else
            {
                _clanSearchingResult = ClanSearchingResult.Full;
                NotFoundClans_Default();
            }

            UpdateRefreshButton();
        }

        protected override void OnBackButton()
        {
            ClosePopup();
            CloseKeyboard();
        }

        private void OnKeyboardOpened(IEventListener eventListener)
        {
            _isKeyboardOpen = true;
            // Removing before adding keeps the hook registered once, even if the keyboard reports
            // opening twice.
            _touchHook.Remove();
            _touchHook.Add();
        }

        private void OnKeyboardClosed()
        {
            _isKeyboardOpen = false;
            // Once the keyboard has closed, the hook is unregistered, so outside touches no longer
            // try to hide the keyboard.
            _touchHook.Remove();
        }

        private void CloseKeyboard()
        {
            Game.Platform.SoftInput.Hide();
        }

        private void ClosePopup()
        {
            DoClose(Unit.Nothing);
            CloseClicked();
        }

        protected override void Dispose(bool disposing)
        {
            _closeBtn.Clicked -= ClosePopup;
            _backBtn.Clicked -= ClosePopup;
            _searchTxt.EditableText.TextChanged -= OnTextChanged;
            _searchBtn.Clicked -= OnSearchBtnClicked;
            _cancelBtn.Clicked -= OnCancelBtnClicked;
            _clanScroll.ScrollBehaviour.ChangePosition -= OnScrollChanged;

            Game.Platform.SoftInput.InputOpened -= OnKeyboardOpened;
            Game.Platform.SoftInput.InputClosed -= OnKeyboardClosed;

            // The null check guards the hook teardown, and the keyboard is hidden afterward so it
            // does not stay open after the popup is gone.
            if (_touchHook != null)
            {
                _touchHook.Canceled -= CloseKeyboard;
                _touchHook.Dispose();
            }

            CloseKeyboard();

            base.Dispose(disposing);
        }
    }
}
