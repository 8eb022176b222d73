/*
 * Displays one group row of the inbox list, and group presenters use it as their view.
 * InitializeComponents finds every scene node by id once the scene is ready. SetData then stores
 * the model, clears the Item container, lets each presenter in _groupPresenters set icons, texts
 * and buttons through the public setters, and finally sizes the row as collapsed or expanded. A
 * tap on the expand button flips the model's IsExpanded flag and sizes the row again, while
 * collect, gift card, video and permission clicks are raised as events, most of them carrying the
 * current model. One repeating GameTimer runs a caller-supplied update action for the video
 * countdown, and Dispose stops it before it releases the inner table.
 */
using System;
using System.Collections.Generic;
using Autofac;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Utils;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using BRITEVEX.PlayerProfile.Inbox.Presenter;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;
using BRITEVEX.Localization.API.PluralText;
using Monosyne.Components;

namespace BRITEVEX.PlayerProfile.Inbox.View.Collect
{
    [SceneResource("PlayersProfile/Popup/Inbox/sceneGroupItem@.object", ScreenConstructor.Custom, SceneVersion.V3)]
    public partial class InboxGroupItemView: ScrollItemResizableNode, IDataView<InboxGroupViewModel>, IInboxView, IInboxGroupTextView, IInboxStateView, IInboxExpandArrowView, IInboxGroupButtonsView, IInboxTimerView
    {
		/// <summary>
		/// Logger named after this view.
		/// </summary>
		private readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("InboxGroupItemView");

		/// <summary>
		/// Plural resolver, exposed read-only through TextResolver so presenters can pick the
		/// plural form of a text. SetTimerDaysText also uses it directly.
		/// </summary>
		private readonly IPluralTextResolver _textResolver;
		/// <summary>
		/// Inner table built by CreateInnerScroll. It stays null until that method runs, which is
		/// why Dispose uses DisposeIfNotNull.
		/// </summary>
		private TableNode _innerItemsTableNode;
		/// <summary>
		/// Presenters that SetData runs in array order, each passing this view and the new model to
		/// UpdateView. A presenter that runs later can overwrite what an earlier one set on the
		/// same node.
		/// </summary>
		private IInboxGroupPresenter[] _groupPresenters;
		private readonly int _originalBgHeigth;
		/// <summary>
		/// Model from the last SetData call that got past the scene check. The click handlers, the
		/// expand toggle and ShowExtendGifts all read it, so they must not run before a model has
		/// been stored.
		/// </summary>
		private InboxGroupViewModel _model;
		/// <summary>
		/// Created on the first StartTimer call and then kept. Later calls stop and restart the
		/// same instance instead of making a new one.
		/// </summary>
		private GameTimer _gameTimer;
		/// <summary>
		/// Callback now attached to the timer's Elapsed event. It is kept in a field because
		/// StopTimer needs this exact delegate to detach it.
		/// </summary>
		private Action _onTimerUpdate;

		/// <summary>
		/// Root control of the row scene. InitializeComponents resolves it first because every
		/// other node lookup below starts from it or from one of its children.
		/// </summary>
		public ControlNode _inbox;
		/// <summary>
		/// Background nine-patch. Its renderer size is the size reported for the row when it is
		/// expanded.
		/// </summary>
		public NinePatchNode _bgN9;
		public ContainerNode _item;
		public ContainerNode _shadowBounds;
		/// <summary>
		/// Layout element holding the subtitle line. SetSubTitle and SetMiddleText switch its
		/// Ignore flag so the layout does or does not reserve room for the second line.
		/// </summary>
		public BoundsLayoutElementNode _line1Layout;
		public ControlNode _expandArrow;
		public LinearLayoutGroupNode _line0Layout;
		/// <summary>
		/// Group icons. HideAllIcons hides all of them, and each SetIcon method then shows one, so
		/// at most one of these is visible at a time.
		/// </summary>
		public SpriteLayoutElementNode _slotoCards;
		public SpriteLayoutElementNode _coins;
		public SpriteLayoutElementNode _mysteryGift;
		public SpriteLayoutElementNode _miniGames;
		public SpriteLayoutElementNode _support;
		public SpriteLayoutElementNode _giftCards;
		public SpriteLayoutElementNode _promoCode;
		public SpriteLayoutElementNode _recovery;
		public SpriteLayoutElementNode _rewardedVideo;
		public SpriteLayoutElementNode _slotoCash;
		/// <summary>
		/// The expand/see-more container, the promo code see-more container, the collect-all button
		/// and the watch-video container are the four button areas that HideAllButtons turns off
		/// together.
		/// </summary>
		public ControlNode _expandStateContainer;
		public ControlNode _expandPromoCode;
		public WidgetNode _expandButton;
		public ControlNode _giftCard;
		public ContainerNode _itemGroup;
		public ContainerNode _friendsPermissionContainer;
		public ControlNode _watchVideoBtnContainer;
		public ButtonNode _collectAllBtn;
		/// <summary>
		/// Subtitle text, shown only after SetSubTitle has been called.
		/// </summary>
		public BitmapTextNode _line1;
		/// <summary>
		/// Main text line. SetTitle and SetMiddleText both write to it.
		/// </summary>
		public BitmapTextNode _line0;
		public BitmapTextNode _txtMoreExpand;
		public BitmapTextNode _txtLessExpand;
		public BitmapTextNode _txtSeeMore;
		public BitmapTextNode _txtSeeLess;
		public ButtonNode _giftCardBtn;
		public BitmapTextNode _txtAcceptPermission;
		public BitmapTextNode _txtMoreFriends;
		public ButtonNode _acceptBtn;
		public ButtonNode _btnWatchVideo;
		public ContainerNode _timerWatchContainer;
		public BitmapTextNode _txtCollectAllBtn;
		public ControlNode _txtLoading;
		public BitmapTextNode _txtCollected;
		public ContainerNode _line1Layouttexts;
		public ContainerNode _line0Layouttexts;
		/// <summary>
		/// Text nodes in the line1 and line0 texts containers. The view never displays them itself:
		/// the properties at the end of the class read their text so presenters can use it, and the
		/// _zero to _other suffixes name the plural variants of one message.
		/// </summary>
		public BitmapTextNode _line1_coinsGroup_other;
		public BitmapTextNode _line1_coinsGroup_many;
		public BitmapTextNode _line1_coinsGroup_few;
		public BitmapTextNode _line1_coinsGroup_two;
		public BitmapTextNode _line1_coinsGroup_one;
		public BitmapTextNode _line1_coinsGroup_zero;
		public BitmapTextNode _line1_cardsGroup_one;
		public BitmapTextNode _line1_cardsGroup_other;
		public BitmapTextNode _line1_cardsGroup_many;
		public BitmapTextNode _line1_cardsGroup_few;
		public BitmapTextNode _line1_cardsGroup_two;
		public BitmapTextNode _line1_cardsGroup_zero;
		public BitmapTextNode _line1_mysteryGroup;
		public BitmapTextNode _line1_miniGamesGroup;
		public BitmapTextNode _line1_gifts_one;
		public BitmapTextNode _line1_gifts_other;
		public BitmapTextNode _line1_gifts_many;
		public BitmapTextNode _line1_gifts_few;
		public BitmapTextNode _line1_gifts_two;
		public BitmapTextNode _line1_gifts_zero;
		public BitmapTextNode _line1_giftCardsGroupLimit;
		public BitmapTextNode _line1_giftCardsGroup;
		public BitmapTextNode _line1_promoCodesGroup;
		public BitmapTextNode _line1_rewardedVideosGift;
		public BitmapTextNode _line1_slotoBucks;
		public BitmapTextNode _line1_coins_one;
		public BitmapTextNode _line1_coins_other;
		public BitmapTextNode _line1_coins_many;
		public BitmapTextNode _line1_coins_few;
		public BitmapTextNode _line1_coins_two;
		public BitmapTextNode _line1_coins_zero;
		public BitmapTextNode _line0_coinsGift_other;
		public BitmapTextNode _line0_coinsGift_many;
		public BitmapTextNode _line0_coinsGift_few;
		public BitmapTextNode _line0_coinsGift_two;
		public BitmapTextNode _line0_coinsGift_one;
		public BitmapTextNode _line0_coinsGift_zero;
		public BitmapTextNode _line0_cardsGift_other;
		public BitmapTextNode _line0_cardsGift_many;
		public BitmapTextNode _line0_cardsGift_few;
		public BitmapTextNode _line0_cardsGift_two;
		public BitmapTextNode _line0_cardsGift_one;
		public BitmapTextNode _line0_cardsGift_zero;
		public BitmapTextNode _line0_mysteryGift_other;
		public BitmapTextNode _line0_mysteryGift_many;
		public BitmapTextNode _line0_mysteryGift_few;
		public BitmapTextNode _line0_mysteryGift_two;
		public BitmapTextNode _line0_mysteryGift_one;
		public BitmapTextNode _line0_mysteryGift_zero;
		public BitmapTextNode _line0_miniGamesGift_one;
		public BitmapTextNode _line0_miniGamesGift_other;
		public BitmapTextNode _line0_miniGamesGift_many;
		public BitmapTextNode _line0_miniGamesGift_few;
		public BitmapTextNode _line0_miniGamesGift_two;
		public BitmapTextNode _line0_miniGamesGift_zero;
		public BitmapTextNode _line0_customerSupport;
		public BitmapTextNode _line0_giftCard_one;
		public BitmapTextNode _line0_giftCard_other;
		public BitmapTextNode _line0_giftCard_many;
		public BitmapTextNode _line0_giftCard_few;
		public BitmapTextNode _line0_giftCard_two;
		public BitmapTextNode _line0_giftCard_zero;
		public BitmapTextNode _line0_promoCodes_one;
		public BitmapTextNode _line0_promoCodes_other;
		public BitmapTextNode _line0_promoCodes_many;
		public BitmapTextNode _line0_promoCodes_few;
		public BitmapTextNode _line0_promoCodes_two;
		public BitmapTextNode _line0_promoCodes_zero;
		public BitmapTextNode _line0_recovery;
		public BitmapTextNode _line0_rewardedVideosGift;
		public BitmapTextNode _line0_slotoBucksGift_one;
		public BitmapTextNode _line0_slotoBucksGift_other;
		public BitmapTextNode _line0_slotoBucksGift_many;
		public BitmapTextNode _line0_slotoBucksGift_few;
		public BitmapTextNode _line0_slotoBucksGift_two;
		public BitmapTextNode _line0_slotoBucksGift_zero;
		public BitmapTextNode _line0_coinsGiftCollected;
		public BitmapTextNode _line0_cardsGiftCollected;
		public BitmapTextNode _line0_mysteryGiftCollected;
		public BitmapTextNode _line0_miniGamesGiftCollected;
		public BitmapTextNode _line0_supportGiftCollected;
		public BitmapTextNode _line0_giftCardsGiftCollected;
		public BitmapTextNode _line0_promocodesExpired;
		public BitmapTextNode _line0_slotoBucksAllCollected;
		public BitmapTextNode _line0_welcomeGift;
		public BitmapTextNode _txtMoreGiftCard;
		/// <summary>
		/// Extra card amount and price texts, filled by ShowExtendGifts.
		/// </summary>
		public MultilineBitmapTextNode _amountTxt;
		public MultilineBitmapTextNode _priceTxt;
		public BitmapTextNode _txtWatchVideo;
		public ContainerNode _texts;
		/// <summary>
		/// Countdown text under the timer container, written by SetTimerText and SetTimerDaysText.
		/// </summary>
		public BitmapTextNode _timerWatchVideo;
		public ContainerNode _txt;
		/// <summary>
		/// Every node with the id txtAccept under the accept button. FindAllById returns them all,
		/// so this field holds a collection and not a single node.
		/// </summary>
		public IReadOnlyCollection<BitmapTextNode> _acceptBtntxtAccept;
		/// <summary>
		/// Day-count plural variants whose ids match the pattern that SetTimerDaysText gives to the
		/// resolver.
		/// </summary>
		public BitmapTextNode _timerWatchVideo_plural_day_zero;
		public BitmapTextNode _timerWatchVideo_plural_day_one;
		public BitmapTextNode _timerWatchVideo_plural_day_two;
		public BitmapTextNode _timerWatchVideo_plural_day_few;
		public BitmapTextNode _timerWatchVideo_plural_day_many;
		public BitmapTextNode _timerWatchVideo_plural_day_other;
		/// <summary>
		/// Text found by the id txtCollectAllBtn under the loading text's txt container. The same
		/// id is also looked up under the collect button for _txtCollectAllBtn, and the two lookups
		/// start from different parents.
		/// </summary>
		public BitmapTextNode _txttxtCollectAllBtn;

        /// <summary>
        /// The countdown timer is stopped first, so no tick reaches a disposed row. The inner table
        /// exists only after CreateInnerScroll has run, which is why a null check is used before
        /// disposing it.
        /// </summary>
        public override void Dispose()
        {
            StopTimer();
            _innerItemsTableNode.DisposeIfNotNull();
            base.Dispose();
        }

		/// <summary>
		/// Binds a group model to this row. If the scene is not initialized yet, the call returns
		/// at once without storing the model, so a later SetData call is needed. Otherwise the
		/// order is: store the model, clear old content, let the presenters apply the model, then
		/// size the row, so the size is worked out after the presenters have changed the content.
		/// </summary>
		public void SetData(InboxGroupViewModel model, int tag)
        {

			if (!IsSceneInitialized)
			{
				return;
			}

			_model = model;

			// Reset must run before the presenters so that children left in Item by a previous
			// model do not mix with the new content.
			Reset();

			_groupPresenters.Each(p => p.UpdateView(this, model));

			// Sizing comes last because it depends on both the model's expand flag and the nodes
			// the presenters have just set up.
			SetExpandedState();
        }

		/// <summary>
		/// Removes every child of the Item container, using the Manual removal mode.
		/// </summary>
		private void Reset()
		{
			_item.RemoveAllChildren(ComponentRemoveMode.Manual);
		}

		/// <summary>
		/// Shows the row expanded only when the model asks for it and there is at least one inner
		/// item. For example, IsExpanded true with AmountOfInnerItems 0 still takes the collapsed
		/// branch. The expanded branch reports the background nine-patch size, and the collapsed
		/// branch reports the size of the root control's bounding rectangle.
		/// </summary>
		private void SetExpandedState()
		{
			if (_model.IsExpanded && _model.AmountOfInnerItems > 0)
			{
				ShowItemExpanded();
				OnSizeChanged(this, _bgN9.NinePatchRenderer.Size);
			}
			else
			{
				ShowItemCollapsed();

				// Rectangle.ToSize writes the width and height of the root's BoundingRect into
				// newSize, which is then passed on as the collapsed size.
				var newSize = new Size();

				Rectangle.ToSize(ref _inbox.BoundingRect, ref newSize);

				OnSizeChanged(this, newSize);
			}
		}

		/// <summary>
		/// Accepts the tap, flips the expand flag stored on the model and sizes the row again.
		/// Because the flag lives on the model and not in the view, a later SetData with the same
		/// model restores the same expanded state.
		/// </summary>
		private void OnExpandClicked(TapEvent e)
		{
			e.Accept();
			_model.IsExpanded = !_model.IsExpanded;
			SetExpandedState();
		}

		/// <summary>
		/// Hides every group icon and also sets its layout element to Ignore, so a hidden icon
		/// takes no room in the line layout. The friends permission container is only hidden,
		/// because it has no layout element flag here.
		/// </summary>
		private void HideAllIcons()
		{
			this._slotoCards.Hidden = true;
			this._slotoCards.LayoutElement.Ignore = true;
			this._coins.Hidden = true;
			this._coins.LayoutElement.Ignore = true;
			this._mysteryGift.Hidden = true;
			this._mysteryGift.LayoutElement.Ignore = true;
			this._miniGames.Hidden = true;
			this._miniGames.LayoutElement.Ignore = true;
			this._support.Hidden = true;
			this._support.LayoutElement.Ignore = true;
			this._giftCards.Hidden = true;
			this._giftCards.LayoutElement.Ignore = true;
			this._promoCode.Hidden = true;
			this._promoCode.LayoutElement.Ignore = true;
			this._recovery.Hidden = true;
			this._recovery.LayoutElement.Ignore = true;
			this._rewardedVideo.Hidden = true;
			this._rewardedVideo.LayoutElement.Ignore = true;
			this._friendsPermissionContainer.Hidden = true;
			this._slotoCash.Hidden = true;
			this._slotoCash.LayoutElement.Ignore = true;
		}

		/// <summary>
		/// Switches the collect button text to its loading state before raising CollectAllClicked.
		/// ShowCollectAllButton switches it back to the text state.
		/// </summary>
		private void OnCollectAllClicked()
		{
			TxtLoading_Loading();
			CollectAllClicked(_model);
		}

		/// <summary>
		/// Raises PurchaseGiftCardsCapClicked with the current model.
		/// </summary>
		private void OnPurchaseGiftCardsCapClicked()
		{
			PurchaseGiftCardsCapClicked(_model);
		}

		/// <summary>
		/// Raises WatchVideoClicked with the current model.
		/// </summary>
		private void OnWatchVideoClicked()
		{
			WatchVideoClicked(_model);
		}

		/// <summary>
		/// Raises FriendsPermissionClicked. Unlike the other click events, it carries no model.
		/// </summary>
		private void OnFriendsPermissionClicked()
		{
			FriendsPermissionClicked();
		}

		/// <summary>
		/// Each icon setter first calls HideAllIcons and then shows only its own icon and puts it
		/// back into the layout, so calling several setters in a row leaves only the last one
		/// visible.
		/// </summary>
		public void SetIconSlotocards()
        {
			HideAllIcons();
			this._slotoCards.Hidden = false;
			this._slotoCards.LayoutElement.Ignore = false;
		}

		public void SetIconCoins()
        {
			HideAllIcons();
			this._coins.Hidden = false;
			this._coins.LayoutElement.Ignore = false;
		}

		public void SetIconMysteryGift()
        {
			HideAllIcons();
			this._mysteryGift.Hidden = false;
			this._mysteryGift.LayoutElement.Ignore = false;
		}

		public void SetIconMiniGames()
        {
			HideAllIcons();
			this._miniGames.Hidden = false;
			this._miniGames.LayoutElement.Ignore = false;
		}

		public void SetIconSupport()
        {
			HideAllIcons();
			this._support.Hidden = false;
			this._support.LayoutElement.Ignore = false;
		}

		public void SetIconGiftCards()
        {
			HideAllIcons();
			this._giftCards.Hidden = false;
			this._giftCards.LayoutElement.Ignore = false;
		}

		public void SetIconPromoCodes()
        {
			HideAllIcons();
			this._promoCode.Hidden = false;
			this._promoCode.LayoutElement.Ignore = false;
		}

		public void SetIconRecovery()
        {
			HideAllIcons();
			this._recovery.Hidden = false;
			this._recovery.LayoutElement.Ignore = false;
		}

		public void SetIconRewardedVideo()
        {
			HideAllIcons();
			this._rewardedVideo.Hidden = false;
			this._rewardedVideo.LayoutElement.Ignore = false;
		}

		/// <summary>
		/// Hides every icon and shows the permission container in their place. No icon stays
		/// visible in this state.
		/// </summary>
		public void SetFriendsPermissionState()
        {
			HideAllIcons();
			this._friendsPermissionContainer.Hidden = false;
		}

		public void SetSlotoBucksIcon()
        {
			HideAllIcons();
			this._slotoCash.Hidden = false;
			this._slotoCash.LayoutElement.Ignore = false;
		}

		/// <summary>
		/// Writes the main line but does not change the subtitle's visibility. SetSubTitle or
		/// SetMiddleText decides that.
		/// </summary>
		public void SetTitle(string title)
		{
			this._line0.TextRenderer.Text = title;
		}

		/// <summary>
		/// Writes the second line and puts it back into the layout. SetMiddleText is the call that
		/// removes it again.
		/// </summary>
		public void SetSubTitle(string subTitle)
		{
			this._line1.TextRenderer.Text = subTitle;

			this._line1.Hidden = false;
			this._line1Layout.LayoutElement.Ignore = false;
		}

		/// <summary>
		/// Uses only the main line: the text goes into line0, and line1 is hidden and ignored by
		/// the layout. A presenter that calls SetSubTitle afterwards shows line1 again.
		/// </summary>
		public void SetMiddleText(string middleText)
		{
			this._line0.TextRenderer.Text = middleText;

			this._line1.Hidden = true;
			this._line1Layout.LayoutElement.Ignore = true;
		}

		/// <summary>
		/// Builds the inner item table from the given binding. Rows and the table itself use shrink
		/// sizing, and the table gets no scroll behaviour of its own. The table is kept in
		/// _innerItemsTableNode so Dispose can release it.
		/// </summary>
		public void CreateInnerScroll(DataViewResizableBindingEx innerBinding)
        {
			var newTable = new InboxGroupInnerScroll(_sceneObject.Game, innerBinding, 0);

			newTable.DefaultRowResizeMode = ResizeMode.Shrink;
			newTable.SizeMode = Monosyne.Scene.SizeMode.Shrink;
			newTable.ScrollBehaviour = null;

			this._innerItemsTableNode = newTable;
		}

		/// <summary>
		/// The button and the arrow graphic are shown or hidden together.
		/// </summary>
		public void SetArrowVisible(bool isVisible)
        {
			this._expandButton.Hidden = !isVisible;
			this._expandArrow.Hidden = !isVisible;
		}

		/// <summary>
		/// Passes on only tap events from the expand button's touch stream to OnExpandClicked.
		/// Other touch events are left alone.
		/// </summary>
		private void OnExpandButtonTouched(WidgetNode w, AbstractTouchEvent e)
		{
			e.FilterEvent<TapEvent>(OnExpandClicked);
		}

		/// <summary>
		/// Shows the collect-all button and resets its label from the loading state to the text
		/// state. It then posts "up" when enabled or "dis" when not, and hides the expand
		/// container. It does not change _expandPromoCode.
		/// </summary>
		public void ShowCollectAllButton(bool isEnabled)
		{
			this._collectAllBtn.Hidden = false;
			TxtLoading_Text();

			if(isEnabled)
            {
				CollectAllBtn_Up();
            }
            else
            {
				CollectAllBtn_Dis();
            }

			this._expandStateContainer.Hidden = true;
		}

		/// <summary>
		/// Shows the general see-more container and hides the collect button and the promo code
		/// see-more container, so only one of these three is shown.
		/// </summary>
		public void ShowSeeMoreContainer()
        {
			this._collectAllBtn.Hidden = true;
			this._expandPromoCode.Hidden = true;
			this._expandStateContainer.Hidden = false;
		}

		/// <summary>
		/// The promo code version of ShowSeeMoreContainer: only the promo code see-more container
		/// stays visible.
		/// </summary>
		public void ShowSeeMorePromoCode()
        {
			this._collectAllBtn.Hidden = true;
			this._expandPromoCode.Hidden = false;
			this._expandStateContainer.Hidden = true;
		}

		/// <summary>
		/// Shows the video container and moves its state machine to the watch button.
		/// ShowVideoTimer uses the same container but moves to the countdown state.
		/// </summary>
		public void ShowWatchVideo()
        {
			this._watchVideoBtnContainer.Hidden = false;
			WatchVideoBtnContainer_BtnWatch();
		}

		public void ShowVideoTimer()
        {
			this._watchVideoBtnContainer.Hidden = false;
			WatchVideoBtnContainer_TimerWatch();
		}

		/// <summary>
		/// Hides all four button areas. It does not change the gift card state machine, which
		/// HideExtendGifts and ShowExtendGifts control.
		/// </summary>
		public void HideAllButtons()
		{
			this._collectAllBtn.Hidden = true;
			this._expandStateContainer.Hidden = true;
			this._expandPromoCode.Hidden = true;
			this._watchVideoBtnContainer.Hidden = true;
		}

		/// <summary>
		/// Events start with empty handlers, so raising them with no subscriber does not throw.
		/// </summary>
		public event Action<InboxGroupViewModel> CollectAllClicked = model => { };
		public event Action<InboxGroupViewModel> PurchaseGiftCardsCapClicked = model => { };

		/// <summary>
		/// Clears the other button areas, puts the gift card block in its active state and fills in
		/// the extra card amount and price from the current model. _model and its
		/// InboxExtendGiftCardsViewModel must already be set, which means SetData must have run.
		/// </summary>
		public void ShowExtendGifts()
		{
			HideAllButtons();
			GiftCard_Active();

			this._amountTxt.TextRenderer.Text = _model.InboxExtendGiftCardsViewModel.AdditionalCardsAmount.ToString();
			this._priceTxt.TextRenderer.Text = _model.InboxExtendGiftCardsViewModel.Price.ToString();
		}

		/// <summary>
		/// Only resets the gift card state machine. The amount and price texts keep their last
		/// values.
		/// </summary>
		public void HideExtendGifts()
		{
			GiftCard_Default();
		}

		public event Action<InboxGroupViewModel> WatchVideoClicked = model => { };
		public event Action FriendsPermissionClicked = () => { };

		/// <summary>
		/// Resolver and layout nodes exposed so presenters can pick plural texts and change line
		/// layouts directly.
		/// </summary>
		public IPluralTextResolver TextResolver => _textResolver;
		public BoundsLayoutElementNode Line1Node => _line1Layout;
		public LinearLayoutGroupNode Line0Node => _line0Layout;

		/// <summary>
		/// Builds a resolver from the plural day nodes under the timer container, using the id
		/// pattern with {0} for the plural form. Resolve(days) returns the format string for that
		/// count, and string.Format puts days into it. For example, days = 3 selects the form the
		/// resolver picks for 3, and its {0} becomes "3". The resolver is built again on each call.
		/// </summary>
		public void SetTimerDaysText(int days)
		{
			var resolver = _textResolver.InitFromArt(_timerWatchContainer, "timerWatchVideo_plural_day_{0}");
			_timerWatchVideo.TextRenderer.Text = string.Format(resolver.Resolve(days), days.ToString());
		}
		
		/// <summary>
		/// Writes a ready-made countdown string, with no plural handling.
		/// </summary>
		public void SetTimerText(string timerText)
		{
			_timerWatchVideo.TextRenderer.Text = timerText;
		}

		/// <summary>
		/// Runs updateFunction on every tick of the repeating timer, which is created with 1000 and
		/// Repeat mode the first time. With an existing timer, StopTimer runs first so the old
		/// callback is detached while _onTimerUpdate still refers to it. Only then is the new
		/// callback stored and attached. The callback also runs once right away, so the text is
		/// correct before the first tick.
		/// </summary>
		public void StartTimer(Action updateFunction)
		{
			if (_gameTimer == null)
			{
				_gameTimer = new GameTimer(1000, GameTimer.TimerMode.Repeat);
				_gameTimer.Start();
			}
			else
			{
				StopTimer();
				_gameTimer.Start();
			}

			_onTimerUpdate = updateFunction;

			_gameTimer.Elapsed += _onTimerUpdate;

			_onTimerUpdate();
		}

		/// <summary>
		/// Finished and expired both only stop the countdown. The timer object is kept for a later
		/// StartTimer.
		/// </summary>
		public void TimerFinished()
		{
			StopTimer();
		}

		public void TimerExpired()
		{
			StopTimer();
		}

		/// <summary>
		/// Does nothing if no timer has been created yet. Otherwise it stops the timer and detaches
		/// the stored callback.
		/// </summary>
		private void StopTimer()
		{
			if (_gameTimer != null)
			{
				_gameTimer.Stop();
				_gameTimer.Elapsed -= _onTimerUpdate;
			}
		}

		/// <summary>
		/// The methods from here to TxtLoading_Loading each post one named event to a node's state
		/// machine in the scene. The event names must match those defined in the scene file, or the
		/// node stays in its current state.
		/// </summary>
		public void ExpandArrow_Open()
		{
			_expandArrow.PostStateMachineEvent("open");
		}

		public void ExpandArrow_Close()
		{
			_expandArrow.PostStateMachineEvent("close");
		}

		public void ExpandStateContainer_SeeMore()
		{
			_expandStateContainer.PostStateMachineEvent("seeMore");
		}

		public void ExpandStateContainer_SeeLess()
		{
			_expandStateContainer.PostStateMachineEvent("seeLess");
		}

		public void ExpandPromoCode_SeeMore()
		{
			_expandPromoCode.PostStateMachineEvent("seeMore");
		}

		public void ExpandPromoCode_SeeLess()
		{
			_expandPromoCode.PostStateMachineEvent("seeLess");
		}

		public void GiftCard_Default()
		{
			_giftCard.PostStateMachineEvent("default");
		}

		public void GiftCard_Active()
		{
			_giftCard.PostStateMachineEvent("active");
		}

		public void GiftCardBtn_NoSoundHover()
		{
			_giftCardBtn.PostStateMachineEvent("noSoundHover");
		}

		public void GiftCardBtn_YesSoundHover()
		{
			_giftCardBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void GiftCardBtn_Up()
		{
			_giftCardBtn.PostStateMachineEvent("up");
		}

		public void GiftCardBtn_Dis()
		{
			_giftCardBtn.PostStateMachineEvent("dis");
		}

		public void AcceptBtn_NoSoundHover()
		{
			_acceptBtn.PostStateMachineEvent("noSoundHover");
		}

		public void AcceptBtn_YesSoundHover()
		{
			_acceptBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void AcceptBtn_Up()
		{
			_acceptBtn.PostStateMachineEvent("up");
		}

		public void WatchVideoBtnContainer_BtnWatch()
		{
			_watchVideoBtnContainer.PostStateMachineEvent("BtnWatch");
		}

		public void WatchVideoBtnContainer_TimerWatch()
		{
			_watchVideoBtnContainer.PostStateMachineEvent("TimerWatch");
		}

		public void BtnWatchVideo_NoSoundHover()
		{
			_btnWatchVideo.PostStateMachineEvent("noSoundHover");
		}

		public void BtnWatchVideo_YesSoundHover()
		{
			_btnWatchVideo.PostStateMachineEvent("yesSoundHover");
		}

		public void BtnWatchVideo_Up()
		{
			_btnWatchVideo.PostStateMachineEvent("up");
		}

		public void CollectAllBtn_NoSoundHover()
		{
			_collectAllBtn.PostStateMachineEvent("noSoundHover");
		}

		public void CollectAllBtn_YesSoundHover()
		{
			_collectAllBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void CollectAllBtn_Up()
		{
			_collectAllBtn.PostStateMachineEvent("up");
		}

		public void CollectAllBtn_Dis()
		{
			_collectAllBtn.PostStateMachineEvent("dis");
		}

		/// <summary>
		/// Label state for normal text. ShowCollectAllButton posts it to undo the loading state set
		/// when collect is clicked.
		/// </summary>
		public void TxtLoading_Text()
		{
			_txtLoading.PostStateMachineEvent("text");
		}

		public void TxtLoading_Loading()
		{
			_txtLoading.PostStateMachineEvent("loading");
		}

		/// <summary>
		/// Returns the gift card subtitle's format string from its renderer, not its visible text
		/// as the properties below do, so a presenter can fill in its placeholders.
		/// </summary>
		public string SubTitleGiftCardGroupText => this._line1_giftCardsGroup.TextRenderer.Format;

		/// <summary>
		/// Resolves the scene nodes by id into the public fields. Each lookup starts from a parent
		/// that was assigned earlier, so the order of these lines matters.
		/// base.InitializeComponents runs only after every field is set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_inbox = _sceneObject.FindById<ControlNode>("inbox");

			_bgN9 = _inbox.FindById<NinePatchNode>("bgN9");
			_item = _inbox.FindById<ContainerNode>("Item");
			_shadowBounds = _inbox.FindById<ContainerNode>("ShadowBounds");
			_line1Layout = _inbox.FindById<BoundsLayoutElementNode>("line1Layout");
			_expandArrow = _inbox.FindById<ControlNode>("expandArrow");
			_line0Layout = _inbox.FindById<LinearLayoutGroupNode>("line0Layout");
			_slotoCards = _inbox.FindById<SpriteLayoutElementNode>("slotoCards");
			_coins = _inbox.FindById<SpriteLayoutElementNode>("coins");
			_mysteryGift = _inbox.FindById<SpriteLayoutElementNode>("mysteryGift");
			_miniGames = _inbox.FindById<SpriteLayoutElementNode>("miniGames");
			_support = _inbox.FindById<SpriteLayoutElementNode>("support");
			_giftCards = _inbox.FindById<SpriteLayoutElementNode>("giftCards");
			_promoCode = _inbox.FindById<SpriteLayoutElementNode>("PromoCode");
			_recovery = _inbox.FindById<SpriteLayoutElementNode>("recovery");
			_rewardedVideo = _inbox.FindById<SpriteLayoutElementNode>("RewardedVideo");
			_slotoCash = _inbox.FindById<SpriteLayoutElementNode>("slotoCash");
			_expandStateContainer = _inbox.FindById<ControlNode>("expandStateContainer");
			_expandPromoCode = _inbox.FindById<ControlNode>("expandPromoCode");
			_expandButton = _inbox.FindById<WidgetNode>("expandButton");
			_giftCard = _inbox.FindById<ControlNode>("giftCard");
			_itemGroup = _inbox.FindById<ContainerNode>("ItemGroup");
			_friendsPermissionContainer = _inbox.FindById<ContainerNode>("FriendsPermissionContainer");
			_watchVideoBtnContainer = _inbox.FindById<ControlNode>("WatchVideoBtnContainer");
			_collectAllBtn = _inbox.FindById<ButtonNode>("CollectAllBtn");

			// Several ids repeat in the scene: "texts" appears under line1Layout, line0Layout and
			// timerWatchContainer. Searching from a different parent each time is what keeps these
			// lookups apart.
			_line1 = _line1Layout.FindById<BitmapTextNode>("line1");
			_line0 = _line0Layout.FindById<BitmapTextNode>("line0");
			_txtMoreExpand = _expandStateContainer.FindById<BitmapTextNode>("txtMoreExpand");
			_txtLessExpand = _expandStateContainer.FindById<BitmapTextNode>("txtLessExpand");
			_txtSeeMore = _expandPromoCode.FindById<BitmapTextNode>("txtSeeMore");
			_txtSeeLess = _expandPromoCode.FindById<BitmapTextNode>("txtSeeLess");
			_giftCardBtn = _giftCard.FindById<ButtonNode>("giftCardBtn");
			_txtAcceptPermission = _friendsPermissionContainer.FindById<BitmapTextNode>("txtAcceptPermission");
			_txtMoreFriends = _friendsPermissionContainer.FindById<BitmapTextNode>("txtMoreFriends");
			_acceptBtn = _friendsPermissionContainer.FindById<ButtonNode>("AcceptBtn");
			_btnWatchVideo = _watchVideoBtnContainer.FindById<ButtonNode>("BtnWatchVideo");
			_timerWatchContainer = _watchVideoBtnContainer.FindById<ContainerNode>("timerWatchContainer");
			_txtCollectAllBtn = _collectAllBtn.FindById<BitmapTextNode>("txtCollectAllBtn");
			_txtLoading = _collectAllBtn.FindById<ControlNode>("txtLoading");
			_txtCollected = _collectAllBtn.FindById<BitmapTextNode>("txtCollected");
			_line1Layouttexts = _line1Layout.FindById<ContainerNode>("texts");
			_line0Layouttexts = _line0Layout.FindById<ContainerNode>("texts");

			// Plural and state variants of the subtitle message, all found inside the line1 texts
			// container.
			_line1_coinsGroup_other = _line1Layouttexts.FindById<BitmapTextNode>("line1_coinsGroup_other");
			_line1_coinsGroup_many = _line1Layouttexts.FindById<BitmapTextNode>("line1_coinsGroup_many");
			_line1_coinsGroup_few = _line1Layouttexts.FindById<BitmapTextNode>("line1_coinsGroup_few");
			_line1_coinsGroup_two = _line1Layouttexts.FindById<BitmapTextNode>("line1_coinsGroup_two");
			_line1_coinsGroup_one = _line1Layouttexts.FindById<BitmapTextNode>("line1_coinsGroup_one");
			_line1_coinsGroup_zero = _line1Layouttexts.FindById<BitmapTextNode>("line1_coinsGroup_zero");
			_line1_cardsGroup_one = _line1Layouttexts.FindById<BitmapTextNode>("line1_cardsGroup_one");
			_line1_cardsGroup_other = _line1Layouttexts.FindById<BitmapTextNode>("line1_cardsGroup_other");
			_line1_cardsGroup_many = _line1Layouttexts.FindById<BitmapTextNode>("line1_cardsGroup_many");
			_line1_cardsGroup_few = _line1Layouttexts.FindById<BitmapTextNode>("line1_cardsGroup_few");
			_line1_cardsGroup_two = _line1Layouttexts.FindById<BitmapTextNode>("line1_cardsGroup_two");
			_line1_cardsGroup_zero = _line1Layouttexts.FindById<BitmapTextNode>("line1_cardsGroup_zero");
			_line1_mysteryGroup = _line1Layouttexts.FindById<BitmapTextNode>("line1_mysteryGroup");
			_line1_miniGamesGroup = _line1Layouttexts.FindById<BitmapTextNode>("line1_miniGamesGroup");
			_line1_gifts_one = _line1Layouttexts.FindById<BitmapTextNode>("line1_gifts_one");
			_line1_gifts_other = _line1Layouttexts.FindById<BitmapTextNode>("line1_gifts_other");
			_line1_gifts_many = _line1Layouttexts.FindById<BitmapTextNode>("line1_gifts_many");
			_line1_gifts_few = _line1Layouttexts.FindById<BitmapTextNode>("line1_gifts_few");
			_line1_gifts_two = _line1Layouttexts.FindById<BitmapTextNode>("line1_gifts_two");
			_line1_gifts_zero = _line1Layouttexts.FindById<BitmapTextNode>("line1_gifts_zero");
			_line1_giftCardsGroupLimit = _line1Layouttexts.FindById<BitmapTextNode>("line1_giftCardsGroupLimit");
			_line1_giftCardsGroup = _line1Layouttexts.FindById<BitmapTextNode>("line1_giftCardsGroup");
			_line1_promoCodesGroup = _line1Layouttexts.FindById<BitmapTextNode>("line1_promoCodesGroup");
			_line1_rewardedVideosGift = _line1Layouttexts.FindById<BitmapTextNode>("line1_rewardedVideosGift");
			_line1_slotoBucks = _line1Layouttexts.FindById<BitmapTextNode>("line1_slotoBucks");
			_line1_coins_one = _line1Layouttexts.FindById<BitmapTextNode>("line1_coins_one");
			_line1_coins_other = _line1Layouttexts.FindById<BitmapTextNode>("line1_coins_other");
			_line1_coins_many = _line1Layouttexts.FindById<BitmapTextNode>("line1_coins_many");
			_line1_coins_few = _line1Layouttexts.FindById<BitmapTextNode>("line1_coins_few");
			_line1_coins_two = _line1Layouttexts.FindById<BitmapTextNode>("line1_coins_two");
			_line1_coins_zero = _line1Layouttexts.FindById<BitmapTextNode>("line1_coins_zero");

			// Variants of the main line message, all found inside the line0 texts container,
			// including the collected and expired states.
			_line0_coinsGift_other = _line0Layouttexts.FindById<BitmapTextNode>("line0_coinsGift_other");
			_line0_coinsGift_many = _line0Layouttexts.FindById<BitmapTextNode>("line0_coinsGift_many");
			_line0_coinsGift_few = _line0Layouttexts.FindById<BitmapTextNode>("line0_coinsGift_few");
			_line0_coinsGift_two = _line0Layouttexts.FindById<BitmapTextNode>("line0_coinsGift_two");
			_line0_coinsGift_one = _line0Layouttexts.FindById<BitmapTextNode>("line0_coinsGift_one");
			_line0_coinsGift_zero = _line0Layouttexts.FindById<BitmapTextNode>("line0_coinsGift_zero");
			_line0_cardsGift_other = _line0Layouttexts.FindById<BitmapTextNode>("line0_cardsGift_other");
			_line0_cardsGift_many = _line0Layouttexts.FindById<BitmapTextNode>("line0_cardsGift_many");
			_line0_cardsGift_few = _line0Layouttexts.FindById<BitmapTextNode>("line0_cardsGift_few");
			_line0_cardsGift_two = _line0Layouttexts.FindById<BitmapTextNode>("line0_cardsGift_two");
			_line0_cardsGift_one = _line0Layouttexts.FindById<BitmapTextNode>("line0_cardsGift_one");
			_line0_cardsGift_zero = _line0Layouttexts.FindById<BitmapTextNode>("line0_cardsGift_zero");
			_line0_mysteryGift_other = _line0Layouttexts.FindById<BitmapTextNode>("line0_mysteryGift_other");
			_line0_mysteryGift_many = _line0Layouttexts.FindById<BitmapTextNode>("line0_mysteryGift_many");
			_line0_mysteryGift_few = _line0Layouttexts.FindById<BitmapTextNode>("line0_mysteryGift_few");
			_line0_mysteryGift_two = _line0Layouttexts.FindById<BitmapTextNode>("line0_mysteryGift_two");
			_line0_mysteryGift_one = _line0Layouttexts.FindById<BitmapTextNode>("line0_mysteryGift_one");
			_line0_mysteryGift_zero = _line0Layouttexts.FindById<BitmapTextNode>("line0_mysteryGift_zero");
			_line0_miniGamesGift_one = _line0Layouttexts.FindById<BitmapTextNode>("line0_miniGamesGift_one");
			_line0_miniGamesGift_other = _line0Layouttexts.FindById<BitmapTextNode>("line0_miniGamesGift_other");
			_line0_miniGamesGift_many = _line0Layouttexts.FindById<BitmapTextNode>("line0_miniGamesGift_many");
			_line0_miniGamesGift_few = _line0Layouttexts.FindById<BitmapTextNode>("line0_miniGamesGift_few");
			_line0_miniGamesGift_two = _line0Layouttexts.FindById<BitmapTextNode>("line0_miniGamesGift_two");
			_line0_miniGamesGift_zero = _line0Layouttexts.FindById<BitmapTextNode>("line0_miniGamesGift_zero");
			_line0_customerSupport = _line0Layouttexts.FindById<BitmapTextNode>("line0_customerSupport");
			_line0_giftCard_one = _line0Layouttexts.FindById<BitmapTextNode>("line0_giftCard_one");
			_line0_giftCard_other = _line0Layouttexts.FindById<BitmapTextNode>("line0_giftCard_other");
			_line0_giftCard_many = _line0Layouttexts.FindById<BitmapTextNode>("line0_giftCard_many");
			_line0_giftCard_few = _line0Layouttexts.FindById<BitmapTextNode>("line0_giftCard_few");
			_line0_giftCard_two = _line0Layouttexts.FindById<BitmapTextNode>("line0_giftCard_two");
			_line0_giftCard_zero = _line0Layouttexts.FindById<BitmapTextNode>("line0_giftCard_zero");
			_line0_promoCodes_one = _line0Layouttexts.FindById<BitmapTextNode>("line0_promoCodes_one");
			_line0_promoCodes_other = _line0Layouttexts.FindById<BitmapTextNode>("line0_promoCodes_other");
			_line0_promoCodes_many = _line0Layouttexts.FindById<BitmapTextNode>("line0_promoCodes_many");
			_line0_promoCodes_few = _line0Layouttexts.FindById<BitmapTextNode>("line0_promoCodes_few");
			_line0_promoCodes_two = _line0Layouttexts.FindById<BitmapTextNode>("line0_promoCodes_two");
			_line0_promoCodes_zero = _line0Layouttexts.FindById<BitmapTextNode>("line0_promoCodes_zero");
			_line0_recovery = _line0Layouttexts.FindById<BitmapTextNode>("line0_recovery");
			_line0_rewardedVideosGift = _line0Layouttexts.FindById<BitmapTextNode>("line0_rewardedVideosGift");
			_line0_slotoBucksGift_one = _line0Layouttexts.FindById<BitmapTextNode>("line0_slotoBucksGift_one");
			_line0_slotoBucksGift_other = _line0Layouttexts.FindById<BitmapTextNode>("line0_slotoBucksGift_other");
			_line0_slotoBucksGift_many = _line0Layouttexts.FindById<BitmapTextNode>("line0_slotoBucksGift_many");
			_line0_slotoBucksGift_few = _line0Layouttexts.FindById<BitmapTextNode>("line0_slotoBucksGift_few");
			_line0_slotoBucksGift_two = _line0Layouttexts.FindById<BitmapTextNode>("line0_slotoBucksGift_two");
			_line0_slotoBucksGift_zero = _line0Layouttexts.FindById<BitmapTextNode>("line0_slotoBucksGift_zero");
			_line0_coinsGiftCollected = _line0Layouttexts.FindById<BitmapTextNode>("line0_coinsGiftCollected");
			_line0_cardsGiftCollected = _line0Layouttexts.FindById<BitmapTextNode>("line0_cardsGiftCollected");
			_line0_mysteryGiftCollected = _line0Layouttexts.FindById<BitmapTextNode>("line0_mysteryGiftCollected");
			_line0_miniGamesGiftCollected = _line0Layouttexts.FindById<BitmapTextNode>("line0_miniGamesGiftCollected");
			_line0_supportGiftCollected = _line0Layouttexts.FindById<BitmapTextNode>("line0_supportGiftCollected");
			_line0_giftCardsGiftCollected = _line0Layouttexts.FindById<BitmapTextNode>("line0_giftCardsGiftCollected");
			_line0_promocodesExpired = _line0Layouttexts.FindById<BitmapTextNode>("line0_promocodesExpired");
			_line0_slotoBucksAllCollected = _line0Layouttexts.FindById<BitmapTextNode>("line0_slotoBucksAllCollected");
			_line0_welcomeGift = _line0Layouttexts.FindById<BitmapTextNode>("line0_welcomeGift");

			// Gift card button children, including the amount and price texts that ShowExtendGifts
			// fills in.
			_txtMoreGiftCard = _giftCardBtn.FindById<BitmapTextNode>("txtMoreGiftCard");
			_amountTxt = _giftCardBtn.FindById<MultilineBitmapTextNode>("amountTxt");
			_priceTxt = _giftCardBtn.FindById<MultilineBitmapTextNode>("priceTxt");
			_txtWatchVideo = _btnWatchVideo.FindById<BitmapTextNode>("txtWatchVideo");
			_texts = _timerWatchContainer.FindById<ContainerNode>("texts");
			_timerWatchVideo = _timerWatchContainer.FindById<BitmapTextNode>("timerWatchVideo");
			_txt = _txtLoading.FindById<ContainerNode>("txt");
			_acceptBtntxtAccept = _acceptBtn.FindAllById<BitmapTextNode>("txtAccept");

			// Plural day variants found under the timer container's texts node. Their ids follow
			// the pattern that SetTimerDaysText gives to the resolver.
			_timerWatchVideo_plural_day_zero = _texts.FindById<BitmapTextNode>("timerWatchVideo_plural_day_zero");
			_timerWatchVideo_plural_day_one = _texts.FindById<BitmapTextNode>("timerWatchVideo_plural_day_one");
			_timerWatchVideo_plural_day_two = _texts.FindById<BitmapTextNode>("timerWatchVideo_plural_day_two");
			_timerWatchVideo_plural_day_few = _texts.FindById<BitmapTextNode>("timerWatchVideo_plural_day_few");
			_timerWatchVideo_plural_day_many = _texts.FindById<BitmapTextNode>("timerWatchVideo_plural_day_many");
			_timerWatchVideo_plural_day_other = _texts.FindById<BitmapTextNode>("timerWatchVideo_plural_day_other");
			_txttxtCollectAllBtn = _txt.FindById<BitmapTextNode>("txtCollectAllBtn");

			// Runs last so the base class sees every field already set.
			base.InitializeComponents();
		}

		/// <summary>
		/// Each property returns the visible text of one hidden text node through
		/// TextHelpers.GetVisualText. This lets presenters use the wording stored in the scene to
		/// build what they write to line0 and line1.
		/// </summary>
		public string Line1CoinsGroupOtherText => TextHelpers.GetVisualText(_line1_coinsGroup_other);
		public string Line1CoinsGroupManyText => TextHelpers.GetVisualText(_line1_coinsGroup_many);
		public string Line1CoinsGroupFewText => TextHelpers.GetVisualText(_line1_coinsGroup_few);
		public string Line1CoinsGroupTwoText => TextHelpers.GetVisualText(_line1_coinsGroup_two);
		public string Line1CoinsGroupOneText => TextHelpers.GetVisualText(_line1_coinsGroup_one);
		public string Line1CoinsGroupZeroText => TextHelpers.GetVisualText(_line1_coinsGroup_zero);
		public string Line1CardsGroupOneText => TextHelpers.GetVisualText(_line1_cardsGroup_one);
		public string Line1CardsGroupOtherText => TextHelpers.GetVisualText(_line1_cardsGroup_other);
		public string Line1CardsGroupManyText => TextHelpers.GetVisualText(_line1_cardsGroup_many);
		public string Line1CardsGroupFewText => TextHelpers.GetVisualText(_line1_cardsGroup_few);
		public string Line1CardsGroupTwoText => TextHelpers.GetVisualText(_line1_cardsGroup_two);
		public string Line1CardsGroupZeroText => TextHelpers.GetVisualText(_line1_cardsGroup_zero);
		public string Line1MysteryGroupText => TextHelpers.GetVisualText(_line1_mysteryGroup);
		public string Line1MiniGamesGroupText => TextHelpers.GetVisualText(_line1_miniGamesGroup);
		public string Line1GiftsOneText => TextHelpers.GetVisualText(_line1_gifts_one);
		public string Line1GiftsOtherText => TextHelpers.GetVisualText(_line1_gifts_other);
		public string Line1GiftsManyText => TextHelpers.GetVisualText(_line1_gifts_many);
		public string Line1GiftsFewText => TextHelpers.GetVisualText(_line1_gifts_few);
		public string Line1GiftsTwoText => TextHelpers.GetVisualText(_line1_gifts_two);
		public string Line1GiftsZeroText => TextHelpers.GetVisualText(_line1_gifts_zero);
		public string Line1GiftCardsGroupLimitText => TextHelpers.GetVisualText(_line1_giftCardsGroupLimit);
		public string Line1GiftCardsGroupText => TextHelpers.GetVisualText(_line1_giftCardsGroup);
		public string Line1PromoCodesGroupText => TextHelpers.GetVisualText(_line1_promoCodesGroup);
		public string Line1RewardedVideosGiftText => TextHelpers.GetVisualText(_line1_rewardedVideosGift);
		public string Line1SlotoBucksText => TextHelpers.GetVisualText(_line1_slotoBucks);
		public string Line1CoinsOneText => TextHelpers.GetVisualText(_line1_coins_one);
		public string Line1CoinsOtherText => TextHelpers.GetVisualText(_line1_coins_other);
		public string Line1CoinsManyText => TextHelpers.GetVisualText(_line1_coins_many);
		public string Line1CoinsFewText => TextHelpers.GetVisualText(_line1_coins_few);
		public string Line1CoinsTwoText => TextHelpers.GetVisualText(_line1_coins_two);
		public string Line1CoinsZeroText => TextHelpers.GetVisualText(_line1_coins_zero);
		/// <summary>
		/// Main line text variants, read the same way as the subtitle variants above.
		/// </summary>
		public string Line0CoinsGiftOtherText => TextHelpers.GetVisualText(_line0_coinsGift_other);
		public string Line0CoinsGiftManyText => TextHelpers.GetVisualText(_line0_coinsGift_many);
		public string Line0CoinsGiftFewText => TextHelpers.GetVisualText(_line0_coinsGift_few);
		public string Line0CoinsGiftTwoText => TextHelpers.GetVisualText(_line0_coinsGift_two);
		public string Line0CoinsGiftOneText => TextHelpers.GetVisualText(_line0_coinsGift_one);
		public string Line0CoinsGiftZeroText => TextHelpers.GetVisualText(_line0_coinsGift_zero);
		public string Line0CardsGiftOtherText => TextHelpers.GetVisualText(_line0_cardsGift_other);
		public string Line0CardsGiftManyText => TextHelpers.GetVisualText(_line0_cardsGift_many);
		public string Line0CardsGiftFewText => TextHelpers.GetVisualText(_line0_cardsGift_few);
		public string Line0CardsGiftTwoText => TextHelpers.GetVisualText(_line0_cardsGift_two);
		public string Line0CardsGiftOneText => TextHelpers.GetVisualText(_line0_cardsGift_one);
		public string Line0CardsGiftZeroText => TextHelpers.GetVisualText(_line0_cardsGift_zero);
		public string Line0MysteryGiftOtherText => TextHelpers.GetVisualText(_line0_mysteryGift_other);
		public string Line0MysteryGiftManyText => TextHelpers.GetVisualText(_line0_mysteryGift_many);
		public string Line0MysteryGiftFewText => TextHelpers.GetVisualText(_line0_mysteryGift_few);
		public string Line0MysteryGiftTwoText => TextHelpers.GetVisualText(_line0_mysteryGift_two);
		public string Line0MysteryGiftOneText => TextHelpers.GetVisualText(_line0_mysteryGift_one);
		public string Line0MysteryGiftZeroText => TextHelpers.GetVisualText(_line0_mysteryGift_zero);
		public string Line0MiniGamesGiftOneText => TextHelpers.GetVisualText(_line0_miniGamesGift_one);
		public string Line0MiniGamesGiftOtherText => TextHelpers.GetVisualText(_line0_miniGamesGift_other);
		public string Line0MiniGamesGiftManyText => TextHelpers.GetVisualText(_line0_miniGamesGift_many);
		public string Line0MiniGamesGiftFewText => TextHelpers.GetVisualText(_line0_miniGamesGift_few);
		public string Line0MiniGamesGiftTwoText => TextHelpers.GetVisualText(_line0_miniGamesGift_two);
		public string Line0MiniGamesGiftZeroText => TextHelpers.GetVisualText(_line0_miniGamesGift_zero);
		public string Line0CustomerSupportText => TextHelpers.GetVisualText(_line0_customerSupport);
		public string Line0GiftCardOneText => TextHelpers.GetVisualText(_line0_giftCard_one);
		public string Line0GiftCardOtherText => TextHelpers.GetVisualText(_line0_giftCard_other);
		public string Line0GiftCardManyText => TextHelpers.GetVisualText(_line0_giftCard_many);
		public string Line0GiftCardFewText => TextHelpers.GetVisualText(_line0_giftCard_few);
		public string Line0GiftCardTwoText => TextHelpers.GetVisualText(_line0_giftCard_two);
		public string Line0GiftCardZeroText => TextHelpers.GetVisualText(_line0_giftCard_zero);
		public string Line0PromoCodesOneText => TextHelpers.GetVisualText(_line0_promoCodes_one);
		public string Line0PromoCodesOtherText => TextHelpers.GetVisualText(_line0_promoCodes_other);
		public string Line0PromoCodesManyText => TextHelpers.GetVisualText(_line0_promoCodes_many);
		public string Line0PromoCodesFewText => TextHelpers.GetVisualText(_line0_promoCodes_few);
		public string Line0PromoCodesTwoText => TextHelpers.GetVisualText(_line0_promoCodes_two);
		public string Line0PromoCodesZeroText => TextHelpers.GetVisualText(_line0_promoCodes_zero);
		public string Line0RecoveryText => TextHelpers.GetVisualText(_line0_recovery);
		public string Line0RewardedVideosGiftText => TextHelpers.GetVisualText(_line0_rewardedVideosGift);
		public string Line0SlotoBucksGiftOneText => TextHelpers.GetVisualText(_line0_slotoBucksGift_one);
		public string Line0SlotoBucksGiftOtherText => TextHelpers.GetVisualText(_line0_slotoBucksGift_other);
		public string Line0SlotoBucksGiftManyText => TextHelpers.GetVisualText(_line0_slotoBucksGift_many);
		public string Line0SlotoBucksGiftFewText => TextHelpers.GetVisualText(_line0_slotoBucksGift_few);
		public string Line0SlotoBucksGiftTwoText => TextHelpers.GetVisualText(_line0_slotoBucksGift_two);
		public string Line0SlotoBucksGiftZeroText => TextHelpers.GetVisualText(_line0_slotoBucksGift_zero);
		public string Line0CoinsGiftCollectedText => TextHelpers.GetVisualText(_line0_coinsGiftCollected);
		public string Line0CardsGiftCollectedText => TextHelpers.GetVisualText(_line0_cardsGiftCollected);
		public string Line0MysteryGiftCollectedText => TextHelpers.GetVisualText(_line0_mysteryGiftCollected);
		public string Line0MiniGamesGiftCollectedText => TextHelpers.GetVisualText(_line0_miniGamesGiftCollected);
		public string Line0SupportGiftCollectedText => TextHelpers.GetVisualText(_line0_supportGiftCollected);
		public string Line0GiftCardsGiftCollectedText => TextHelpers.GetVisualText(_line0_giftCardsGiftCollected);
		public string Line0PromocodesExpiredText => TextHelpers.GetVisualText(_line0_promocodesExpired);
		public string Line0SlotoBucksAllCollectedText => TextHelpers.GetVisualText(_line0_slotoBucksAllCollected);
		public string Line0WelcomeGiftText => TextHelpers.GetVisualText(_line0_welcomeGift);
		/// <summary>
		/// Day-count plural texts of the video countdown, read from the nodes under the timer
		/// container.
		/// </summary>
		public string TimerWatchVideoPluralDayZeroText => TextHelpers.GetVisualText(_timerWatchVideo_plural_day_zero);
		public string TimerWatchVideoPluralDayOneText => TextHelpers.GetVisualText(_timerWatchVideo_plural_day_one);
		public string TimerWatchVideoPluralDayTwoText => TextHelpers.GetVisualText(_timerWatchVideo_plural_day_two);
		public string TimerWatchVideoPluralDayFewText => TextHelpers.GetVisualText(_timerWatchVideo_plural_day_few);
		public string TimerWatchVideoPluralDayManyText => TextHelpers.GetVisualText(_timerWatchVideo_plural_day_many);
		public string TimerWatchVideoPluralDayOtherText => TextHelpers.GetVisualText(_timerWatchVideo_plural_day_other);
	}
}
