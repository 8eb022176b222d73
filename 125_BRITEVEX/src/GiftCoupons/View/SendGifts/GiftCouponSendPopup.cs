/*
 * Builds the gift-sending popup from a scene resource and acts as the passive view for several
 * presenter interfaces. InitializeComponents resolves every scene node by id, and the constructor
 * then wires button, checkbox and search-field handlers and sets default texts. User actions leave
 * only through the four Action events; presenters push state back through the public setters and
 * the state-machine helpers. One TouchHook is shared by the soft-keyboard and limit-tooltip paths,
 * and on a touch elsewhere it dismisses whichever of the two subscribed to its Canceled event.
 * Dispose raises Disposing first, then detaches every handler before base disposal.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.GiftCoupons.View.SendGifts.Interface;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext.Utils;
using Monosyne.Glyph;
using Monosyne.Input;
using Monosyne.Rectangles;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.GiftCoupons.View.SendGifts
{
    /// <summary>
    /// The popup closes with Unit, so closing carries no result. Each implemented view interface
    /// exposes a narrow slice of this class to a different presenter.
    /// </summary>
    [SceneResource("GiftCoupon/Popups/sceneSendGiftsPopup@.object",
        ScreenConstructor.PerOrientation)]
    public class GiftCouponSendPopup : PopupV3<Unit>, 
        IGiftCouponSendPopupView, 
        IPresenterView,
        IGiftCouponsSendButtonView,
        IGiftCouponSendingLimitView,
        IGiftCouponSelectAllView,
        IGiftCouponsSendTitleView
    {
        /// <summary>
        /// Shared between the keyboard and tooltip paths. Each path subscribes its own handler to
        /// Canceled on show and unsubscribes it when hidden. Disposed in Dispose.
        /// </summary>
        [UsedImplicitly] private readonly TouchHook _touchHook;
        /// <summary>
        /// Null until AddScroll supplies the friends table.
        /// </summary>
        [CanBeNull] private TableNode _friendsScroll;
        private readonly IPluralTextResolver _textResolver;

       /// <summary>
       /// All public node fields below are assigned only in InitializeComponents, by id lookups in
       /// the loaded scene. The many text nodes act as localized string templates read through the
       /// properties at the end of the class.
       /// </summary>
       [UsedImplicitly] public ControlNode _scrollHolder;
       [UsedImplicitly] public LinearLayoutGroupNode _lineLayout;
       [UsedImplicitly] public ButtonNode _btnSend;
       [UsedImplicitly] public ButtonNode _btnSelect;
       [UsedImplicitly] public ButtonNode _btnClose;
       [UsedImplicitly] public ControlNode _searchContainer;
       [UsedImplicitly] public SpriteScrollBarNode _scroll_bar;
       [UsedImplicitly] public ControlNode _tooltip;
       [UsedImplicitly] public BoundsLayoutElementNode _limitTitleLayoutContainer;
       [UsedImplicitly] public BitmapTextNode _titleTxt;
       [UsedImplicitly] public BoundsLayoutElementNode _titleLayoutContainer;
       [UsedImplicitly] public BitmapTextNode _txtSend;
       [UsedImplicitly] public BitmapTextNode _txtSelectCards;
       [UsedImplicitly] public TextLineEditorNode _searchTxt;
       [UsedImplicitly] public ContainerNode _selectAllTrigger;
       [UsedImplicitly] public BitmapTextNode _tooltipTxt;
       [UsedImplicitly] public ContainerNode _texts;
       [UsedImplicitly] public TextLayoutElementNode _onlyOneFriend;
       [UsedImplicitly] public BitmapTextNode _txtSearchFriends;
       [UsedImplicitly] public BitmapTextNode _txtSearchFriendsWaterMark;
       [UsedImplicitly] public SpriteNode _pipe;
       [UsedImplicitly] public CheckBoxNode _selectAllCheckbox;
       [UsedImplicitly] public BitmapTextNode _txtselectall;
       [UsedImplicitly] public BitmapTextNode _tooltipTxt_you_can_send_more_mystery_gifts_today_one;
       [UsedImplicitly] public BitmapTextNode _tooltipTxt_you_can_send_more_mystery_gifts_today_other;
       [UsedImplicitly] public BitmapTextNode _tooltipTxt_you_can_send_more_mystery_gifts_today_many;
       [UsedImplicitly] public BitmapTextNode _tooltipTxt_you_can_send_more_mystery_gifts_today_few;
       [UsedImplicitly] public BitmapTextNode _tooltipTxt_you_can_send_more_mystery_gifts_today_two;
       [UsedImplicitly] public BitmapTextNode _tooltipTxt_you_can_send_more_mystery_gifts_today_zero;
       [UsedImplicitly] public BitmapTextNode _tooltipTxt_you_can_send_only_0_coin_gifts_at_once;
       [UsedImplicitly] public BitmapTextNode _tooltipTxt_you_can_send_only_50_coin_gifts_at_once;
       [UsedImplicitly] public BoundsLayoutElementNode _limitTitleLayoutContainertexts;
       [UsedImplicitly] public BoundsLayoutElementNode _titleLayoutContainertexts;
       [UsedImplicitly] public BitmapTextNode _limitTxt;
       [UsedImplicitly] public BitmapTextNode _limitTxt_you_can_select_1_friend;
       [UsedImplicitly] public BitmapTextNode _limitTxt_you_can_send_0_more_mystery_gifts_today_other;
       [UsedImplicitly] public BitmapTextNode _limitTxt_you_can_send_0_more_mystery_gifts_today_many;
       [UsedImplicitly] public BitmapTextNode _limitTxt_you_can_send_0_more_mystery_gifts_today_few;
       [UsedImplicitly] public BitmapTextNode _limitTxt_you_can_send_0_more_mystery_gifts_today_two;
       [UsedImplicitly] public BitmapTextNode _limitTxt_you_can_send_0_more_mystery_gifts_today_zero;
       [UsedImplicitly] public BitmapTextNode _limitTxt_you_can_send_0_more_mystery_gifts_today_one;
       [UsedImplicitly] public BitmapTextNode _limitTxt_send_to_0_friends_per_day;
       [UsedImplicitly] public BitmapTextNode _titleTxt_dont_forget_to_send_gifts_back_to_your_friends;
       [UsedImplicitly] public BitmapTextNode _titleTxt_send_coin_gifts;
       [UsedImplicitly] public BitmapTextNode _titleTxt_send_slotocards;
       [UsedImplicitly] public BitmapTextNode _titleTxt_send_mystery_gift;

        /// <summary>
        /// The body uses the scene fields directly, so it relies on InitializeComponents having
        /// filled them before it runs.
        /// </summary>
        public GiftCouponSendPopup(ContainerNode node, 
            IHierarchicContentManager contentManager, 
            TouchHook.Factory touchHookFactory,
            IPluralTextResolver textResolver) : base(node, contentManager)
        {
            _btnClose.Clicked += OnCloseClicked;
            _btnSend.Clicked += OnSendClicked;
            // Both buttons route to the same handler, so either one raises SendGiftClicked. Only
            // one of them is visible at a time; see SetSendButtonEnabled and
            // SetSelectButtonEnabled.
            _btnSelect.Clicked += OnSendClicked;
            // Select-all starts checked, although DisableSelectAll below puts the search container
            // in its layout without select-all.
            _selectAllCheckbox.Checked = true;
            _selectAllCheckbox.Clicked += OnSelectAllClicked;
            // This touch handler clears the field on the first touch and then detaches itself in
            // RemoveSearchWatermark.
            _searchTxt.TouchEvent += OnSearchTouch;
            _searchTxt.EditableText.TextChanged += OnSearchTextChanged;

            _touchHook = touchHookFactory("GiftCouponSendPopupLimit");
            // Keyboard show and hide add and remove the touch hook, so a touch outside the
            // keyboard can dismiss it.
            Game.Platform.SoftInput.ShowingKeyboard += OnKeyboardShow;
            Game.Platform.SoftInput.HidingKeyboard +=OnKeyboardHide;

            _textResolver = textResolver;

            DisableSelectAll();
            SetTexts();
        }

        /// <summary>
        /// Fills visible nodes from hidden template nodes. The defaults are the 50-coin tooltip,
        /// the coin-gifts title, the search watermark and the select-one-friend limit text. The
        /// limit row starts hidden and ignored by layout until ShowLimitText is called.
        /// </summary>
        private void SetTexts()
        {
            _tooltipTxt.TextRenderer.Text = TooltipTxtYouCanSendOnly50CoinGiftsAtOnceText;
            _titleTxt.TextRenderer.Text = _titleTxt_send_coin_gifts.GetVisualText();
            _txtSearchFriends.TextLineRenderer.Watermark = _txtSearchFriendsWaterMark.GetVisualText();
            _onlyOneFriend.Hidden = true;
            // Ignore keeps the hidden limit row from taking space in the line layout.
            _limitTitleLayoutContainer.LayoutElement.Ignore = true;
            _limitTxt.TextLineRenderer.Text = _limitTxt_you_can_select_1_friend.GetVisualText();
        }

        /// <summary>
        /// Adds the hook and subscribes HideKeyboard, so a touch elsewhere hides the soft keyboard.
        /// </summary>
        private void OnKeyboardShow() 
        {
            _touchHook.Add();
            _touchHook.Canceled += HideKeyboard;
        }

        private void OnKeyboardHide()
        {
            _touchHook.Remove();
            _touchHook.Canceled -= HideKeyboard;
        }

        /// <summary>
        /// Called through the hook's Canceled event. It hides the soft keyboard and also undoes its
        /// own hook registration, the same way OnKeyboardHide does.
        /// </summary>
        private void HideKeyboard()
        {
            Game.Platform.SoftInput.Hide();
            _touchHook.Remove();
            _touchHook.Canceled -= HideKeyboard;
        }

        private void OnSearchTouch(WidgetNode arg1, AbstractTouchEvent arg2)
        {
            RemoveSearchWatermark();
        }

        /// <summary>
        /// Unsubscribing makes this a one-time clear. Later touches no longer reset what the user
        /// has typed.
        /// </summary>
        private void RemoveSearchWatermark()
        {
            _searchTxt.TouchEvent -= OnSearchTouch;
            _searchTxt.EditableText.Text = string.Empty;
        }

        /// <summary>
        /// Disposing is raised before any teardown, so listeners can still reach the view. Every
        /// subscription made in the constructor is removed here, and the search touch handler is
        /// removed again even if it already detached itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Disposing();

            Game.Platform.SoftInput.ShowingKeyboard -= OnKeyboardShow;
            Game.Platform.SoftInput.HidingKeyboard -=OnKeyboardHide;
                    
            _touchHook.Dispose();

            _btnClose.Clicked -= OnCloseClicked;
            _btnSend.Clicked -= OnSendClicked;
            _btnSelect.Clicked -= OnSendClicked;
            _selectAllCheckbox.Clicked -= OnSelectAllClicked;
            _searchTxt.EditableText.TextChanged -= OnSearchTextChanged;
            _searchTxt.TouchEvent -= OnSearchTouch;
            base.Dispose(disposing);
        }

        private void OnSearchTextChanged(string text)
        {
            SearchChanged(text);
        }

        /// <summary>
        /// Sending also clears the search text, through the same one-time path as the first touch
        /// on the field.
        /// </summary>
        private void OnSendClicked()
        {
            SendGiftClicked();
            RemoveSearchWatermark();
        }

        /// <summary>
        /// Back behaves like the close button once the base handling has run.
        /// </summary>
        protected override void OnBackButton()
        {
            base.OnBackButton();
            DoClose(Unit.Nothing);
        }
        private void OnCloseClicked()
        {
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Takes a table built elsewhere, binds the popup's scroll bar to it and parents it under
        /// the scroll holder. Until this runs, _friendsScroll stays null.
        /// </summary>
        public void AddScroll(TableNode tableNode)
        {
            _friendsScroll = tableNode;
            _friendsScroll.VerticalBar = _scroll_bar;
            _scrollHolder.AddChild(_friendsScroll);
        }

        /// <summary>
        /// Switches the search container to its layout that includes the select-all trigger.
        /// </summary>
        public void WithSelectAll()
        {
            SearchContainer_SelectAll();
        }

        /// <summary>
        /// Switches the search container to its plain-width layout. The constructor calls this, so
        /// select-all is hidden until WithSelectAll is called.
        /// </summary>
        public void DisableSelectAll()
        {
            SearchContainer_Width();
        }

        /// <summary>
        /// The holder's bounding size lets a caller size the table it passes to AddScroll.
        /// </summary>
        public global::Monosyne.Size GetScrollSize()
        {
            return _scrollHolder.BoundingRect.Size();
        }

        /// <summary>
        /// Forwards the checkbox's current Checked value, not a toggle request.
        /// </summary>
        private void OnSelectAllClicked()
        {
            SelectAllRequest(_selectAllCheckbox.Checked);
        }

        public Game GetGame()
        {
            return Game;
        }

        public void ClosePopup()
        {
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Shows the send button and hides the select button, so calling this and
        /// SetSelectButtonEnabled decides which one is on screen. Disabled blocks input, and the
        /// matching "up" or "dis" state event updates the visuals. For example, false sets Disabled
        /// to true and posts "dis".
        /// </summary>
        public void SetSendButtonEnabled(bool isEnabled)
        {
            _btnSelect.Visible = false;
            _btnSend.Visible = true;

            _btnSend.Disabled = !isEnabled;
            if (isEnabled)
                BtnSend_Up();
            else
                BtnSend_Dis();
        }

        /// <summary>
        /// Mirror of SetSendButtonEnabled: shows the select button and hides the send button.
        /// </summary>
        public void SetSelectButtonEnabled(bool isEnabled)
        {
            _btnSend.Visible = false;
            _btnSelect.Visible = true;

            _btnSelect.Disabled = !isEnabled;
            if (isEnabled)
                BtnSelect_Up();
            else
                BtnSelect_Dis();
        }

        /// <summary>
        /// Moves the tooltip to its "show" state with the given text, then arms the shared touch
        /// hook so the next touch elsewhere hides it through HideLimitTooltip.
        /// </summary>
        public void ShowLimitTooltip(string text)
        {
            Tooltip_Show();
            _tooltipTxt.TextRenderer.Text = text;
            _touchHook.Add();
            _touchHook.Canceled += HideLimitTooltip;
        }

        /// <summary>
        /// Restores the tooltip's default state and undoes the hook registration made in
        /// ShowLimitTooltip.
        /// </summary>
        private void HideLimitTooltip()
        {
            Tooltip_Default();
            _touchHook.Canceled -= HideLimitTooltip;
            _touchHook.Remove();
        }

        /// <summary>
        /// Sets the checkbox directly, so presenters can sync it with the selection.
        /// </summary>
        public void SetSelectAllChecked(bool isChecked)
        {
            _selectAllCheckbox.Checked = isChecked;
        }

        public IPluralTextResolver TextResolver
        {
            get { return _textResolver; }
        }

        public void SetTitle(string text)
        {
            _titleTxt.TextRenderer.Text = text;
        }

        /// <summary>
        /// Reveals the limit row and lets it take part in layout again, reversing the defaults from
        /// SetTexts.
        /// </summary>
        public void ShowLimitText(string text)
        {
            _limitTxt.TextLineRenderer.Text = text;
            _onlyOneFriend.Hidden = false;
            _limitTitleLayoutContainer.LayoutElement.Ignore = false;
        }

        /// <summary>
        /// Exposes the limit templates' container, separate from the visible limit text node.
        /// </summary>
        public BoundsLayoutElementNode LimitTitleNode
        {
            get { return _limitTitleLayoutContainertexts; }
        }

        /// <summary>
        /// Returns the whole tooltip node, not only its texts child.
        /// </summary>
        public ContainerNode TooltipTextsNode
        {
            get { return _tooltip; }
        }

            /// <summary>
            /// All four events start with empty delegates, so they can be raised with no
            /// subscribers and no null check.
            /// </summary>
            public event Action SendGiftClicked = () => {};

            public event Action<bool> SelectAllRequest = a => {};

            public event Action<string> SearchChanged = a => {};

            /// <summary>
            /// Raised at the start of Dispose.
            /// </summary>
            public event Action Disposing = () => {};

        /// <summary>
        /// Each helper below posts a named event to a node's state machine. The names must match
        /// events defined in the scene, or the post has no effect.
        /// </summary>
        public void BtnSend_NoSoundHover()
        {
            _btnSend.PostStateMachineEvent("noSoundHover");
        }
        
        public void BtnSend_YesSoundHover()
        {
            _btnSend.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnSend_Up()
        {
            _btnSend.PostStateMachineEvent("up");
        }

        public void BtnSend_Dis()
        {
            _btnSend.PostStateMachineEvent("dis");
        }

        public void BtnSelect_NoSoundHover()
        {
            _btnSelect.PostStateMachineEvent("noSoundHover");
        }
        
        public void BtnSelect_YesSoundHover()
        {
            _btnSelect.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnSelect_Up()
        {
            _btnSelect.PostStateMachineEvent("up");
        }

        public void BtnSelect_Dis()
        {
            _btnSelect.PostStateMachineEvent("dis");
        }

        public void BtnClose_NoSoundHover()
        {
            _btnClose.PostStateMachineEvent("noSoundHover");
        }
        
        public void BtnClose_YesSoundHover()
        {
            _btnClose.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnClose_Up()
        {
            _btnClose.PostStateMachineEvent("up");
        }

        /// <summary>
        /// The "selectAll" and "width" events switch between the two search-container layouts used
        /// by WithSelectAll and DisableSelectAll.
        /// </summary>
        public void SearchContainer_SelectAll()
        {
            _searchContainer.PostStateMachineEvent("selectAll");
        }

        public void SearchContainer_Width()
        {
            _searchContainer.PostStateMachineEvent("width");
        }

        public void SelectAllCheckbox_NoSoundHover()
        {
            _selectAllCheckbox.PostStateMachineEvent("noSoundHover");
        }
        
        public void SelectAllCheckbox_YesSoundHover()
        {
            _selectAllCheckbox.PostStateMachineEvent("yesSoundHover");
        }

        public void SelectAllCheckbox_Up()
        {
            _selectAllCheckbox.PostStateMachineEvent("up");
        }

        /// <summary>
        /// "default" and "show" are the two tooltip states used by the limit tooltip.
        /// </summary>
        public void Tooltip_Default()
        {
            _tooltip.PostStateMachineEvent("default");
        }

        public void Tooltip_Show()
        {
            _tooltip.PostStateMachineEvent("show");
        }

        /// <summary>
        /// Lookups are scoped to parent nodes, so each parent must be resolved before its children.
        /// For example, _lineLayout comes before _limitTitleLayoutContainer, which comes before
        /// _onlyOneFriend, which comes before _limitTxt. Scoping also lets two different containers
        /// share the id "texts". The base initialization runs last, after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _scrollHolder = _sceneObject.FindById<ControlNode>("scrollHolder");
            _lineLayout = _sceneObject.FindById<LinearLayoutGroupNode>("lineLayout");
            _btnSend = _sceneObject.FindById<ButtonNode>("btnSend");
            _btnSelect = _sceneObject.FindById<ButtonNode>("btnSelect");
            _btnClose = _sceneObject.FindById<ButtonNode>("btnClose");
            _searchContainer = _sceneObject.FindById<ControlNode>("searchContainer");
            _scroll_bar = _sceneObject.FindById<SpriteScrollBarNode>("scroll_bar");
            _tooltip = _sceneObject.FindById<ControlNode>("tooltip");
            _limitTitleLayoutContainer = _lineLayout.FindById<BoundsLayoutElementNode>("limitTitleLayoutContainer");
            _titleTxt = _lineLayout.FindById<BitmapTextNode>("TitleTxt");
            _titleLayoutContainer = _lineLayout.FindById<BoundsLayoutElementNode>("titleLayoutContainer");
            _txtSend = _btnSend.FindById<BitmapTextNode>("txtSend");
            _txtSelectCards = _btnSelect.FindById<BitmapTextNode>("txtSelectCards");
            _searchTxt = _searchContainer.FindById<TextLineEditorNode>("searchTxt");
            _selectAllTrigger = _searchContainer.FindById<ContainerNode>("SelectAllTrigger");
            _tooltipTxt = _tooltip.FindById<BitmapTextNode>("tooltipTxt");
            _texts = _tooltip.FindById<ContainerNode>("texts");
            _onlyOneFriend = _limitTitleLayoutContainer.FindById<TextLayoutElementNode>("onlyOneFriend");
            _txtSearchFriends = _searchTxt.FindById<BitmapTextNode>("txtSearchFriends");
            _txtSearchFriendsWaterMark = _searchTxt.FindById<BitmapTextNode>("txtSearchFriendsWaterMark");
            _pipe = _searchTxt.FindById<SpriteNode>("pipe");
            _selectAllCheckbox = _selectAllTrigger.FindById<CheckBoxNode>("SelectAllCheckbox");
            _txtselectall = _selectAllTrigger.FindById<BitmapTextNode>("txtselectall");
            _tooltipTxt_you_can_send_more_mystery_gifts_today_one = _texts.FindById<BitmapTextNode>("tooltipTxt_you_can_send_more_mystery_gifts_today_one");
            _tooltipTxt_you_can_send_more_mystery_gifts_today_other = _texts.FindById<BitmapTextNode>("tooltipTxt_you_can_send_more_mystery_gifts_today_other");
            _tooltipTxt_you_can_send_more_mystery_gifts_today_many = _texts.FindById<BitmapTextNode>("tooltipTxt_you_can_send_more_mystery_gifts_today_many");
            _tooltipTxt_you_can_send_more_mystery_gifts_today_few = _texts.FindById<BitmapTextNode>("tooltipTxt_you_can_send_more_mystery_gifts_today_few");
            _tooltipTxt_you_can_send_more_mystery_gifts_today_two = _texts.FindById<BitmapTextNode>("tooltipTxt_you_can_send_more_mystery_gifts_today_two");
            _tooltipTxt_you_can_send_more_mystery_gifts_today_zero = _texts.FindById<BitmapTextNode>("tooltipTxt_you_can_send_more_mystery_gifts_today_zero");
            _tooltipTxt_you_can_send_only_0_coin_gifts_at_once = _texts.FindById<BitmapTextNode>("tooltipTxt_you_can_send_only_0_coin_gifts_at_once");
            _tooltipTxt_you_can_send_only_50_coin_gifts_at_once = _texts.FindById<BitmapTextNode>("tooltipTxt_you_can_send_only_50_coin_gifts_at_once");
            // This and the next line both look up "texts", each under a different parent, giving
            // two distinct nodes.
            _limitTitleLayoutContainertexts = _limitTitleLayoutContainer.FindById<BoundsLayoutElementNode>("texts");
            _titleLayoutContainertexts = _titleLayoutContainer.FindById<BoundsLayoutElementNode>("texts");
            // The visible limit text is looked up under _onlyOneFriend, while its templates come
            // from the limit container's texts child.
            _limitTxt = _onlyOneFriend.FindById<BitmapTextNode>("limitTxt");
            _limitTxt_you_can_select_1_friend = _limitTitleLayoutContainertexts.FindById<BitmapTextNode>("limitTxt_you_can_select_1_friend");
            _limitTxt_you_can_send_0_more_mystery_gifts_today_other = _limitTitleLayoutContainertexts.FindById<BitmapTextNode>("limitTxt_you_can_send_0_more_mystery_gifts_today_other");
            _limitTxt_you_can_send_0_more_mystery_gifts_today_many = _limitTitleLayoutContainertexts.FindById<BitmapTextNode>("limitTxt_you_can_send_0_more_mystery_gifts_today_many");
            _limitTxt_you_can_send_0_more_mystery_gifts_today_few = _limitTitleLayoutContainertexts.FindById<BitmapTextNode>("limitTxt_you_can_send_0_more_mystery_gifts_today_few");
            _limitTxt_you_can_send_0_more_mystery_gifts_today_two = _limitTitleLayoutContainertexts.FindById<BitmapTextNode>("limitTxt_you_can_send_0_more_mystery_gifts_today_two");
            _limitTxt_you_can_send_0_more_mystery_gifts_today_zero = _limitTitleLayoutContainertexts.FindById<BitmapTextNode>("limitTxt_you_can_send_0_more_mystery_gifts_today_zero");
            _limitTxt_you_can_send_0_more_mystery_gifts_today_one = _limitTitleLayoutContainertexts.FindById<BitmapTextNode>("limitTxt_you_can_send_0_more_mystery_gifts_today_one");
            _limitTxt_send_to_0_friends_per_day = _limitTitleLayoutContainertexts.FindById<BitmapTextNode>("limitTxt_send_to_0_friends_per_day");
            _titleTxt_dont_forget_to_send_gifts_back_to_your_friends = _titleLayoutContainertexts.FindById<BitmapTextNode>("titleTxt_dont_forget_to_send_gifts_back_to_your_friends");
            _titleTxt_send_coin_gifts = _titleLayoutContainertexts.FindById<BitmapTextNode>("titleTxt_send_coin_gifts");
            _titleTxt_send_slotocards = _titleLayoutContainertexts.FindById<BitmapTextNode>("titleTxt_send_slotocards");
            _titleTxt_send_mystery_gift = _titleLayoutContainertexts.FindById<BitmapTextNode>("titleTxt_send_mystery_gift");

            base.InitializeComponents();
        }

/// <summary>
/// These properties read localized strings out of the hidden template nodes, using each node's
/// visual text.
/// </summary>
public string TooltipTxtYouCanSendMoreMysteryGiftsTodayOneText { get { return _tooltipTxt_you_can_send_more_mystery_gifts_today_one.GetVisualText(); } }
public string TooltipTxtYouCanSendMoreMysteryGiftsTodayOtherText { get { return _tooltipTxt_you_can_send_more_mystery_gifts_today_other.GetVisualText(); } }
public string TooltipTxtYouCanSendMoreMysteryGiftsTodayManyText { get { return _tooltipTxt_you_can_send_more_mystery_gifts_today_many.GetVisualText(); } }
public string TooltipTxtYouCanSendMoreMysteryGiftsTodayFewText { get { return _tooltipTxt_you_can_send_more_mystery_gifts_today_few.GetVisualText(); } }
public string TooltipTxtYouCanSendMoreMysteryGiftsTodayTwoText { get { return _tooltipTxt_you_can_send_more_mystery_gifts_today_two.GetVisualText(); } }
public string TooltipTxtYouCanSendMoreMysteryGiftsTodayZeroText { get { return _tooltipTxt_you_can_send_more_mystery_gifts_today_zero.GetVisualText(); } }
public string TooltipTxtYouCanSendOnly0CoinGiftsAtOnceText { get { return _tooltipTxt_you_can_send_only_0_coin_gifts_at_once.GetVisualText(); } }
public string TooltipTxtYouCanSendOnly50CoinGiftsAtOnceText { get { return _tooltipTxt_you_can_send_only_50_coin_gifts_at_once.GetVisualText(); } }
/// <summary>
/// Returns the renderer's Format rather than its rendered text, so callers get the template and
/// fill it in themselves.
/// </summary>
public string ToolTipCanSendOnlyCoinAtOnceText { get { return _tooltipTxt_you_can_send_only_0_coin_gifts_at_once.TextRenderer.Format; } }
/// <summary>
/// The title properties return the renderer's current Text, unlike the tooltip properties above,
/// which read visual text.
/// </summary>
public string TitleGiftBackText { get { return _titleTxt_dont_forget_to_send_gifts_back_to_your_friends.TextRenderer.Text; } }
public string TitleSendCoinsText { get { return _titleTxt_send_coin_gifts.TextRenderer.Text; } }
public string TitleSendSlotoCardsText { get { return _titleTxt_send_slotocards.TextRenderer.Text; } }
public string TitleSendMysteryText { get { return _titleTxt_send_mystery_gift.TextRenderer.Text; } }
/// <summary>
/// Also returns a Format template, for callers to fill with a count.
/// </summary>
public string LimitSendCardsText { get { return _limitTxt_send_to_0_friends_per_day.TextRenderer.Format; } }
    }
}
