/*
 * Drives one resizable row of a scrolling list from an InboxInnerViewModel. WithTexts must be
 * called before SetData; SetData then clears the row's overlays, stops any running countdown and
 * hands the view to each injected presenter. The presenters call back into the public setters to
 * show one icon, set titles, buttons and the timer. Clicks on the five buttons become two events
 * that carry the model last passed to SetData. A single reusable GameTimer and one web image node
 * are shared across rebinds, and Dispose stops the timer and disposes that node.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Layouts;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView;
using SF.Common.Utils;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.PlayerProfile.Inbox.Presenter;
using XLog;

namespace BRITEVEX.PlayerProfile.Inbox.View.Collect
{
	/// <summary>
	/// The scene path and constructor id tie this class to a scene asset, and every id looked up in
	/// InitializeComponents must exist in that asset.
	/// </summary>
	[SceneResource("PlayersProfile/Popup/Inbox/sceneInnerItem.object", ScreenConstructor.CONSTR_1)]
	public class InboxInnerItemView : ScrollItemResizableNode, IDataView<ViewModel.InboxInnerViewModel>,
		Interface.IInboxView, Interface.IInboxInnerTextView, Interface.IInboxBaseTextView, Interface.IInboxDynamicIconView,
		Interface.IInboxLastItemView, Interface.IInboxInnerImageView, Interface.IInboxButtonsView, Interface.IInboxGiftCardImageView,
		Interface.IInboxTimerView
	{
		/// <summary>
		/// In the code shown, this logger is written to only by SetData, when it is called before
		/// WithTexts.
		/// </summary>
		private readonly Logger Log = LogManager.Default.GetLogger("InboxInnerItemView");

		/// <summary>
		/// Each event starts with a no-op handler, so raising it needs no null check even when
		/// nobody has subscribed.
		/// </summary>
		public event Action<ViewModel.InboxInnerViewModel> CollectClicked = model => { };
		public event Action<ViewModel.InboxInnerViewModel> CollectAndGiftBackClicked = model => { };
		public event Action<ViewModel.InboxInnerViewModel> GiftExpired = model => { };

		/// <summary>
		/// This is the same resolver that SetTimerDaysText uses to build plural day strings.
		/// </summary>
		public IPluralTextResolver TextResolver => _textResolver;

		/// <summary>
		/// SetData runs these in array order against the same view. A later presenter can override
		/// what an earlier one set through a shared setter.
		/// </summary>
		private readonly IInboxInnerPresenter[] _presenters;
		/// <summary>
		/// One web image node is created per row. SetDynamicIcon moves it between the avatar and
		/// placeholder containers instead of creating a new one, and Dispose releases it.
		/// </summary>
		private readonly WebImageNode _dynamicImageWebNode;
		/// <summary>
		/// This holds the model from the last SetData that got past both guards. The click handlers
		/// and TimerFinished read it, so SetData must have run before a button is clicked or a
		/// timer finishes.
		/// </summary>
		private ViewModel.InboxInnerViewModel _viewModel;
		/// <summary>
		/// The timer is created on the first StartTimer call and reused by later calls. It stays
		/// null if no presenter ever starts a timer.
		/// </summary>
		private GameTimer _gameTimer;
		/// <summary>
		/// This field holds the exact delegate subscribed to the timer's Elapsed event, so that
		/// StopTimer and Dispose can unsubscribe the same instance. ResetView replaces it with a
		/// no-op.
		/// </summary>
		private Action _onTimerUpdate = () => { };
		/// <summary>
		/// Set only through WithTexts. SetData refuses to bind while it is null.
		/// </summary>
		private Interface.IInboxInnerTexts _texts;
		private readonly IPluralTextResolver _textResolver;

		/// <summary>
		/// The button fields are subscribed here, so the base constructor must already have
		/// assigned them through InitializeComponents by the time it returns.
		/// </summary>
		public InboxInnerItemView(AbstractNode rootNode, IHierarchicContentManager contentManager,
			WebImageLoader webImageLoader, IInboxInnerPresenter[] innerPresenters, IPluralTextResolver textResolver)
			: base(rootNode, contentManager)
		{
			_presenters = innerPresenters;
			_dynamicImageWebNode = new WebImageNode(_sceneObject.Game, webImageLoader) {SetOnlySuccessfulResults = true};
			// The collect, add, play and redeem buttons all share one handler and raise
			// CollectClicked. Only the gift-back button raises CollectAndGiftBackClicked.
			_collectBtn.Clicked += CollectButtonClicked;
			_addBtn.Clicked += CollectButtonClicked;
			_playBtn.Clicked += CollectButtonClicked;
			_collectGiftBackBtn.Clicked += CollectAndGiftBackButtonClicked;
			_redeemBtn.Clicked += CollectButtonClicked;
			_textResolver = textResolver;
			
			// Puts the coins variant of the promo label in place as the starting text.
			// SetPromoCodesPercent can later switch it to the gems variant.
			SetTexts();
		}

		/// <summary>
		/// Returns this so the call can be chained after construction. It must run before SetData,
		/// which otherwise logs an error and leaves the row unbound.
		/// </summary>
		public InboxInnerItemView WithTexts(Interface.IInboxInnerTexts texts)
		{
			_texts = texts;
			return this;
		}

		private void SetTexts()
		{
			// Copies the visual text of the coins template node into the label the row actually
			// shows.
			_promocodeTxt.TextRenderer.Text = PromocodeTxtCoinsText;
		}

		private void CollectButtonClicked()
        {
			// While the model reports a collect in progress, clicks are dropped, so repeated taps
			// raise the event at most once until that flag clears.
			if (!_viewModel.IsCollectInProcess)
			{
				CollectClicked(_viewModel);
			}		
		}

		private void CollectAndGiftBackButtonClicked()
        {
			// This uses the same in-progress guard as CollectButtonClicked, so both actions are
			// blocked during a collect.
			if (!_viewModel.IsCollectInProcess)
			{
				CollectAndGiftBackClicked(_viewModel);
			}
				
		}

		/// <summary>
		/// Stops the timer and detaches the current callback after the base teardown, so no tick
		/// reaches a disposed row. The web node is disposed separately because it was created here
		/// rather than looked up in the scene.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			if(_gameTimer != null)
			{
				_gameTimer.Stop();
				_gameTimer.Elapsed -= _onTimerUpdate;
			}

			_dynamicImageWebNode.DisposeIfNotNull();
		}

		/// <summary>
		/// The tag argument is not read. The method returns silently until the scene is
		/// initialized. After that, the order is: store the model, reset the visuals, then run the
		/// presenters. This order lets a recycled row drop the previous model's icon, labels and
		/// timer before the new ones are applied.
		/// </summary>
		public void SetData(ViewModel.InboxInnerViewModel model, int tag)
		{
			if (!IsSceneInitialized)
			{
				return;
			}
			if(_texts == null)
			{
				Log.Error("Can not SetData. _texts == null. Use WithTexts func before!");
				return;
			}
			_viewModel = model;
			ResetView();
			// Each presenter receives this view through its interfaces, together with the model
			// and the texts supplied by WithTexts.
			_presenters.Each(p => p.UpdateView(this, model, _texts));
		}

		/// <summary>
		/// Only the icons, the overlay labels and the timer are reset here. Button visibility,
		/// button states, both title lines and the divider keep their previous values unless a
		/// presenter sets them again.
		/// </summary>
		private void ResetView()
		{
			StopTimer();
			HideAllIcons();
			_percentTxt.Hidden = true;
			_timerTxt.Hidden = true;
			_moreCoinsTxt.Hidden = true;
			_giftedBackTxt.Hidden = true;
			_promocodeTxt.Hidden = true;
			// This must come after StopTimer. StopTimer unsubscribes whatever this field holds, so
			// swapping the delegate first would leave the old callback attached to Elapsed.
			_onTimerUpdate = () => {};
		}

		public void SetLastItem(bool isLastItem)
		{
			// The divider shows between rows and is hidden on the last row.
			_horisontalDivider.Hidden = isLastItem;
		}

		public void SetSubTitle(string subTitle)
		{
			_line1InnerItem.TextRenderer.Text = subTitle;
		}

		public void SetTitle(string title)
		{
			_line0InnerItem.TextRenderer.Text = title;
		}

		public void SetGifBackEnabledText(bool enabled)
		{
			// The label is hidden when enabled is true and shown when it is false.
			_giftedBackTxt.Hidden = enabled;
		}

		/// <summary>
		/// The label text depends on the reward type. With percent 25 and Gems, the gems template
		/// text is used, all three labels are shown and the percent text becomes
		/// ToCommaSeparatedString of 25. With 0 or a negative value, the three labels are hidden,
		/// but the texts are still assigned.
		/// </summary>
		public void SetPromoCodesPercent(double percent, PromoCodes.API.Model.RewardType type)
		{
			_promocodeTxt.TextRenderer.Text = type == PromoCodes.API.Model.RewardType.Gems ? PromocodeTxtGemsText : PromocodeTxtCoinsText;
			_percentTxt.Hidden = percent <= 0;
			_moreCoinsTxt.Hidden = percent <= 0;
			_promocodeTxt.Hidden = percent <= 0;
			_percentTxt.TextRenderer.Text = percent.ToCommaSeparatedString();
		}

		public void SetTimerDaysText(int days)
		{
			// The resolver is built from the timer container's art using the pattern
			// "plural_day_{0}", which has the same form as the plural_day_* node ids looked up
			// below. For days = 3, Resolve(3) returns one template, and string.Format puts "3" in
			// its {0} slot.
			var resolver = _textResolver.InitFromArt(_timerContainer, "plural_day_{0}");
			_timerTxt.TextRenderer.Text = string.Format(resolver.Resolve(days), days.ToString());
		}

		public void SetTimerText(string timerText)
		{
			_timerTxt.TextRenderer.Text = timerText;
		}

		/// <summary>
		/// The first call creates the timer with interval 1000 and starts it. Later calls go
		/// through StopTimer first, which stops the timer and removes the previous callback, and
		/// then restart it. This way the shared timer never runs two callbacks at once.
		/// </summary>
		public void StartTimer(Action updateFunction)
		{
			if(_gameTimer == null)
			{
				_gameTimer = new GameTimer(1000, GameTimer.TimerMode.FromNow);
				_gameTimer.Start();
			}
			else
			{
				StopTimer();
				_gameTimer.Start();
			}
			
			// This must follow StopTimer above, since StopTimer removes whatever delegate this
			// field held before the assignment.
			_onTimerUpdate = updateFunction;
			_gameTimer.Elapsed += _onTimerUpdate;
			// The callback is invoked once right away, so the label has its text before the first
			// tick arrives.
			_onTimerUpdate();
			_timerTxt.Hidden = false;
		}

		/// <summary>
		/// Stops the countdown, hides the label and raises GiftExpired with the current model.
		/// TimerExpired instead keeps the label visible, shows the expired text and raises no
		/// event.
		/// </summary>
		public void TimerFinished()
		{
			StopTimer();
			_timerTxt.Hidden = true;
			GiftExpired(_viewModel);
		}

		public void TimerExpired()
		{
			StopTimer();
			// The text comes from the expiredTxt template node through ExpiredTxtText.
			SetTimerText(ExpiredTxtText);
			_timerTxt.Hidden = false;	
		}

		/// <summary>
		/// Does nothing before the first StartTimer. The timer instance is kept so that StartTimer
		/// can restart it.
		/// </summary>
		private void StopTimer()
		{
			if(_gameTimer != null)
			{
				_gameTimer.Stop();
				_gameTimer.Elapsed -= _onTimerUpdate;
			}
		}

		/// <summary>
		/// Each icon gets both Hidden and LayoutElement.Ignore, so a hidden icon also takes no
		/// space in the layout. Every Set*Image method below reverses both flags for exactly one
		/// node, which makes the icon a presenter picks the only one laid out.
		/// </summary>
		private void HideAllIcons()
		{
			_avatar.Hidden = true;
			_avatar.LayoutElement.Ignore = true;
			_dynamicImage.Hidden = true;
			_dynamicImage.LayoutElement.Ignore = true;
			_tournamania.Hidden = true;
			_tournamania.LayoutElement.Ignore = true;
			_lucy.Hidden = true;
			_lucy.LayoutElement.Ignore = true;
			_mole_ava.Hidden = true;
			_mole_ava.LayoutElement.Ignore = true;
			_sloto_boss_ava.Hidden = true;
			_sloto_boss_ava.LayoutElement.Ignore = true;
			_rubyVsPearl_ava.Hidden = true;
			_rubyVsPearl_ava.LayoutElement.Ignore = true;
			_showCashbackPras.Hidden = true;
			_showCashbackPras.LayoutElement.Ignore = true;
			_showPaybackBasic.Hidden = true;
			_showPaybackBasic.LayoutElement.Ignore = true;
			_showPaybackPlus.Hidden = true;
			_showPaybackPlus.LayoutElement.Ignore = true;
			_showPaybackDeluxe.Hidden = true;
			_showPaybackDeluxe.LayoutElement.Ignore = true;
			_showCashbackRegular.Hidden = true;
			_showCashbackRegular.LayoutElement.Ignore = true;
			_showCashbackPrasInClub.Hidden = true;
			_showCashbackPrasInClub.LayoutElement.Ignore = true;
			_promotion.Hidden = true;
			_promotion.LayoutElement.Ignore = true;
			_mysteyGift.Hidden = true;
			_mysteyGift.LayoutElement.Ignore = true;
			_levelPrize.Hidden = true;
			_levelPrize.LayoutElement.Ignore = true;
			_bonusMania.Hidden = true;
			_bonusMania.LayoutElement.Ignore = true;
			_ballinko.Hidden = true;
			_ballinko.LayoutElement.Ignore = true;
			_ballinkoHeat.Hidden = true;
			_ballinkoHeat.LayoutElement.Ignore = true;
			_stampCard.Hidden = true;
			_stampCard.LayoutElement.Ignore = true;
			_leprechaun.Hidden = true;
			_leprechaun.LayoutElement.Ignore = true;
			_rewardedVideo.Hidden = true;
			_rewardedVideo.LayoutElement.Ignore = true;
			_dailyDash.Hidden = true;
			_dailyDash.LayoutElement.Ignore = true;
			_rewardedVideo.Hidden = true;
			_rewardedVideo.LayoutElement.Ignore = true;
			_gameManiaAva.Hidden = true;
			_gameManiaAva.LayoutElement.Ignore = true;
			_cardPackAva.Hidden = true;
			_cardPackAva.LayoutElement.Ignore = true;
			_wildCardAva.Hidden = true;
			_wildCardAva.LayoutElement.Ignore = true;
			_goldenBonusIcon.Hidden = true;
			_goldenBonusIcon.LayoutElement.Ignore = true;
			_sCBingoIcon.Hidden = true;
			_sCBingoIcon.LayoutElement.Ignore = true;
			_clanIndication.Hidden = true;
			_clanIndication.LayoutElement.Ignore = true;
			_clansTournamentsIndication.Hidden = true;
			_clansTournamentsIndication.LayoutElement.Ignore = true;
			_compensationAva.Hidden = true;
			_compensationAva.LayoutElement.Ignore = true;	
			_showCard1.Hidden = true;
			_showCard1.LayoutElement.Ignore = true;
			_showCard2.Hidden = true;
			_showCard2.LayoutElement.Ignore = true;
			_showCard3.Hidden = true;
			_showCard3.LayoutElement.Ignore = true;
			_showCard4.Hidden = true;
			_showCard4.LayoutElement.Ignore = true;
			_showCard5.Hidden = true;
			_showCard5.LayoutElement.Ignore = true;
			_showCard6.Hidden = true;
			_showCard6.LayoutElement.Ignore = true;
			_showCardMGAP.Hidden = true;
			_showCardMGAP.LayoutElement.Ignore = true;
			_promoCode_coins.Hidden = true;
			_promoCode_coins.LayoutElement.Ignore = true;
			_promoCode_gems.Hidden = true;
			_promoCode_gems.LayoutElement.Ignore = true;
			_promoCode_piggy.Hidden = true;
			_promoCode_piggy.LayoutElement.Ignore = true;
			_trophyIcon.Hidden = true;
			_trophyIcon.LayoutElement.Ignore = true;
			_auction.Hidden = true;
			_auction.LayoutElement.Ignore = true;
			_starDiceBooster.Hidden = true;
			_starDiceBooster.LayoutElement.Ignore = true;
            _coinsMini.Hidden = true;
            _coinsMini.LayoutElement.Ignore = true;
            _lionMiniGame.Hidden = true;
            _lionMiniGame.LayoutElement.Ignore = true;
            _silverLionTapGame_ava.Hidden = true;
            _silverLionTapGame_ava.LayoutElement.Ignore = true;
            _shinyShow_ava.Hidden = true;
            _shinyShow_ava.LayoutElement.Ignore = true;
            _slotoCash.Hidden = true;
            _slotoCash.LayoutElement.Ignore = true;
            _whammy.Hidden = true;
            _whammy.LayoutElement.Ignore = true;
            _casinoGuard.Hidden = true;
            _casinoGuard.LayoutElement.Ignore = true;
            _questSaga.Hidden = true;
            _questSaga.LayoutElement.Ignore = true;
        }



		/// <summary>
		/// The node is first removed from whatever container holds it, so it is never attached to
		/// two parents. With isAvatarIcon true, it goes into _ava and the Avatar group is shown;
		/// with false, it goes into _placeholder and the dynamicImage group is shown. The URL is
		/// assigned after the node has been placed.
		/// </summary>
		public void SetDynamicIcon(string iconUrl, bool isAvatarIcon)
		{
			(_dynamicImageWebNode.Parent as ContainerNode)?.RemoveChild(_dynamicImageWebNode);
			if (isAvatarIcon)
			{
				_ava.AddChild(_dynamicImageWebNode);
				_avatar.Hidden = false;
				_avatar.LayoutElement.Ignore = false;
			}
			else
			{
				_placeholder.AddChild(_dynamicImageWebNode);
				_dynamicImage.Hidden = false;
				_dynamicImage.LayoutElement.Ignore = false;
			}
			_dynamicImageWebNode.Url = iconUrl;
		}

		public void SetContestImage()
		{
			_tournamania.Hidden = false;
			_tournamania.LayoutElement.Ignore = false;
		}

		public void SetLucyImage()
		{
			_lucy.Hidden = false;
			_lucy.LayoutElement.Ignore = false;
		}

		/// <summary>
		/// With isVip true, the in-club cashback art is shown; with false, the regular art is
		/// shown. SetVipCashbackImage reveals a third, separate node.
		/// </summary>
		public void SetCashbackImage(bool isVip)
		{
			if (isVip)
			{
				_showCashbackPrasInClub.Hidden= false;
				_showCashbackPrasInClub.LayoutElement.Ignore = false;
			}
			else
			{
				_showCashbackRegular.Hidden= false;
				_showCashbackRegular.LayoutElement.Ignore = false;
			}
		}

		public void SetVipCashbackImage()
		{
			_showCashbackPras.Hidden = false;
			_showCashbackPras.LayoutElement.Ignore = false;
		}

		public void SetPaybackDeluxeImage()
		{
			_showPaybackDeluxe.Hidden = false;
			_showPaybackDeluxe.LayoutElement.Ignore = false;
		}

		public void SetPaybackBasic()
		{
			_showPaybackBasic.Hidden = false;
			_showPaybackBasic.LayoutElement.Ignore = false;
		}

		public void SetPaybackPlus()
		{
			_showPaybackPlus.Hidden = false;
			_showPaybackPlus.LayoutElement.Ignore = false;
		}

		public void SetPromotionImage()
		{
			_promotion.Hidden = false;
			_promotion.LayoutElement.Ignore = false;
		}

		public void SetMysteryImage()
		{
			_mysteyGift.Hidden = false;
			_mysteyGift.LayoutElement.Ignore = false;
		}

		public void SetBallinkoImage()
		{
			_ballinko.Hidden = false;
			_ballinko.LayoutElement.Ignore = false;
		}

		public void SetBallinkoHeatImage()
		{
			_ballinkoHeat.Hidden = false;
			_ballinkoHeat.LayoutElement.Ignore = false;
		}

		public void SetBonusManiaImage()
		{
			_bonusMania.Hidden = false;
			_bonusMania.LayoutElement.Ignore = false;
		}		

		public void SetStampCardImage()
		{
			_stampCard.Hidden = false;
			_stampCard.LayoutElement.Ignore = false;
		}

		public void SetDailyDashImage()
		{
			_dailyDash.Hidden = false;
			_dailyDash.LayoutElement.Ignore = false;
		}

		public void SetLeprechaunImage()
		{
			_leprechaun.Hidden = false;
			_leprechaun.LayoutElement.Ignore = false;
		}

		public void SetRewardedVideoImage()
		{
			_rewardedVideo.Hidden = false;
			_rewardedVideo.LayoutElement.Ignore = false;
		}

		public void SetCoinsPromoCodeImage()
		{
			_promoCode_coins.Hidden = false;
			_promoCode_coins.LayoutElement.Ignore = false;
		}

		public void SetPiggyPromoCodeImage()
		{
			_promoCode_piggy.Hidden = false;
			_promoCode_piggy.LayoutElement.Ignore = false;
		}

		public void SetGemsPromoCodeImage()
		{
			_promoCode_gems.Hidden = false;
			_promoCode_gems.LayoutElement.Ignore = false;
		}

		public void SetGameManiaImage()
		{
			_gameManiaAva.Hidden = false;
			_gameManiaAva.LayoutElement.Ignore = false;
		}

		public void SetCardPackImage()
		{
			_cardPackAva.Hidden = false;
			_cardPackAva.LayoutElement.Ignore = false;
		}

		public void SetWildCardImage()
		{
			_wildCardAva.Hidden = false;
			_wildCardAva.LayoutElement.Ignore = false;
		}

		public void SetGoldenBonusImage()
		{
			_goldenBonusIcon.Hidden = false;
			_goldenBonusIcon.LayoutElement.Ignore = false;
		}

		public void SetCardsBingoImage()
		{
			_sCBingoIcon.Hidden = false;
			_sCBingoIcon.LayoutElement.Ignore = false;
		}

		public void SetClanImage()
		{
			_clanIndication.Hidden = false;
			_clanIndication.LayoutElement.Ignore = false;
		}

		public void SetClansTournamentsImage()
		{
			_clansTournamentsIndication.Hidden = false;
			_clansTournamentsIndication.LayoutElement.Ignore = false;
		}

		public void SetCompensationImage()
		{
			_compensationAva.Hidden = false;
			_compensationAva.LayoutElement.Ignore = false;
		}

		/// <summary>
		/// Each flag maps directly to one button's Hidden, and all five are assigned on every call.
		/// For example, passing (true, false, false, false, false) leaves only the collect button
		/// visible.
		/// </summary>
		public void SetButtonVisibility(bool isCollectVisible, bool isCollectAndGiftBackVisible, bool isAddToAlbumVisible,  bool isPlayVisible, bool isRedeemVisible)
		{
			_collectBtn.Hidden = !isCollectVisible;
			_collectGiftBackBtn.Hidden = !isCollectAndGiftBackVisible;
			_addBtn.Hidden = !isAddToAlbumVisible;
			_playBtn.Hidden = !isPlayVisible;
			_redeemBtn.Hidden = !isRedeemVisible;
		}

		/// <summary>
		/// The posted state-machine event changes the button's art, while Disabled sets the node's
		/// own flag. Both branches update the two together so they stay in step.
		/// </summary>
		public void SetCollectButtonState(bool enabled)
		{
			if (enabled)
			{
				CollectBtn_Up();
				_collectBtn.Disabled = false;
			}		
			else
			{
				CollectBtn_Dis();
				_collectBtn.Disabled = true;
			}		
		}

		/// <summary>
		/// The play button's disabled event is named "disable", while the collect button uses
		/// "dis". Each name must match the state machine defined for that button in the asset.
		/// </summary>
		public void SetPlayButtonState(bool enabled)
		{
			if (enabled)
			{
				PlayBtn_Up();
				_playBtn.Disabled = false;
			}
			else
			{
				PlayBtn_Disable();
				_playBtn.Disabled = true;
			}
		}

		/// <summary>
		/// Each of the seven Sow* methods reveals one of the ShowCard1–6 or ShowCardMGAP nodes and
		/// puts it back into the layout.
		/// </summary>
		public void SowGiftAfterPurchaseOption1()
		{
			_showCard1.Hidden = false;
			_showCard1.LayoutElement.Ignore = false;
		}
		public void SowGiftAfterPurchaseOption2()
		{
			_showCard2.Hidden = false;
			_showCard2.LayoutElement.Ignore = false;
		}
		public void SowGiftAfterPurchaseOption3()
		{
			_showCard3.Hidden = false;
			_showCard3.LayoutElement.Ignore = false;
		}
		public void SowGiftAfterPurchaseOption4()
		{
			_showCard4.Hidden = false;
			_showCard4.LayoutElement.Ignore = false;
		}
		public void SowGiftAfterPurchaseOption5()
		{
			_showCard5.Hidden = false;
			_showCard5.LayoutElement.Ignore = false;
		}
		public void SowGiftAfterPurchaseOption6()
		{
			_showCard6.Hidden = false;
			_showCard6.LayoutElement.Ignore = false;
		}
		public void SowGifrCardMgap()
		{
			_showCardMGAP.Hidden = false;
			_showCardMGAP.LayoutElement.Ignore = false;
		}

		public void SetTrophiesImage()
		{
			_trophyIcon.Hidden = false;
			_trophyIcon.LayoutElement.Ignore = false;
		}

		public void SetAuctionsImage()
		{
			_auction.Hidden = false;
			_auction.LayoutElement.Ignore = false;
		}

		public void SetMoleImage()
		{
			_mole_ava.Hidden = false;
			_mole_ava.LayoutElement.Ignore = false;
		}

		public void SetRubyVsPerlImage()
		{
			_rubyVsPearl_ava.Hidden = false;
			_rubyVsPearl_ava.LayoutElement.Ignore = false;
		}

		public void SetStarDiceBonusImage()
		{
			_starDiceBooster.Hidden = false;
			_starDiceBooster.LayoutElement.Ignore = false;
		}

        public void SetCoinsImage()
        {
            _coinsMini.Hidden = false;
            _coinsMini.LayoutElement.Ignore = false;
		}

        public void SetLionMiniGameImage()
        {
            _lionMiniGame.Hidden = false;
            _lionMiniGame.LayoutElement.Ignore = false;
        }

        public void SetSilverLionImage()
        {
            _silverLionTapGame_ava.Hidden = false;
            _silverLionTapGame_ava.LayoutElement.Ignore = false;
        }

        public void SetShinyShowImage()
        {
            _shinyShow_ava.Hidden = false;
            _shinyShow_ava.LayoutElement.Ignore = false;
        }

        public void SetSlotoBucksImage()
        {
            _slotoCash.Hidden = false;
            _slotoCash.LayoutElement.Ignore = false;
        }

        public void SetSlotoBossImage()
        {
            _sloto_boss_ava.Hidden = false;
            _sloto_boss_ava.LayoutElement.Ignore = false;
        }

        public void SetWhammyMinigameImage()
        {
            _whammy.Hidden = false;
            _whammy.LayoutElement.Ignore = false;
        }

        public void SetCasinoGuardImage()
        {
            _casinoGuard.Hidden = false;
            _casinoGuard.LayoutElement.Ignore = false;
        }

        public void SetSagaImage()
        {
            _questSaga.Hidden = false;
            _questSaga.LayoutElement.Ignore = false;
        }

        #region Animation
        /// <summary>
        /// Each method in this region posts a named event to the state machine of _item or of one
        /// button. The strings have to match event names defined in the scene asset.
        /// </summary>
        public void Item_NoBg()
		{
			_item.PostStateMachineEvent("noBg");
		}

		public void Item_FirstBg()
		{
			_item.PostStateMachineEvent("firstBg");
		}

		public void Item_RegularBg()
		{
			_item.PostStateMachineEvent("regularBg");
		}

		public void Item_FirstLastBg()
		{
			_item.PostStateMachineEvent("firstLastBg");
		}

		public void Item_RegularLastBg()
		{
			_item.PostStateMachineEvent("regularLastBg");
		}

		public void Item_Hide()
		{
			_item.PostStateMachineEvent("hide");
		}

		public void CollectBtn_NoSoundHover()
		{
			_collectBtn.PostStateMachineEvent("noSoundHover");
		}

		public void CollectBtn_YesSoundHover()
		{
			_collectBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void CollectBtn_Up()
		{
			_collectBtn.PostStateMachineEvent("up");
		}

		public void CollectBtn_Dis()
		{
			_collectBtn.PostStateMachineEvent("dis");
		}

		public void PlayBtn_NoSoundHover()
		{
			_playBtn.PostStateMachineEvent("noSoundHover");
		}

		public void PlayBtn_YesSoundHover()
		{
			_playBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void PlayBtn_Up()
		{
			_playBtn.PostStateMachineEvent("up");
		}

		public void PlayBtn_Disable()
		{
			_playBtn.PostStateMachineEvent("disable");
		}

		public void RedeemBtn_NoSoundHover()
		{
			_redeemBtn.PostStateMachineEvent("noSoundHover");
		}

		public void RedeemBtn_YesSoundHover()
		{
			_redeemBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void RedeemBtn_Up()
		{
			_redeemBtn.PostStateMachineEvent("up");
		}

		public void CollectGiftBackBtn_NoSoundHover()
		{
			_collectGiftBackBtn.PostStateMachineEvent("noSoundHover");
		}

		public void CollectGiftBackBtn_YesSoundHover()
		{
			_collectGiftBackBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void CollectGiftBackBtn_Up()
		{
			_collectGiftBackBtn.PostStateMachineEvent("up");
		}

		public void AddBtn_NoSoundHover()
		{
			_addBtn.PostStateMachineEvent("noSoundHover");
		}

		public void AddBtn_YesSoundHover()
		{
			_addBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void AddBtn_Up()
		{
			_addBtn.PostStateMachineEvent("up");
		}
		#endregion

		#region Components		
		/// <summary>
		/// The lookup order matters, because nested nodes are searched under parents found earlier.
		/// For example, _txtGiftedback is found under _giftedBackTxt, and _ava is found under
		/// _avatar. The base initialization runs only after all fields are filled.
		/// </summary>
		protected override void InitializeComponents()
		{
			_item = _sceneObject.FindById<ControlNode>("Item");
			_horisontalDivider = _item.FindById<SpriteNode>("horisontalDivider");
			_giftedBackTxt = _item.FindById<ContainerNode>("giftedBackTxt");
			_moreCoinsTxt = _item.FindById<ContainerNode>("moreCoinsTxt");
			_percentTxt = _item.FindById<BitmapTextNode>("PercentTxt");
			_timerContainer = _item.FindById<ContainerNode>("timerContainer");
			_dynamikBg = _item.FindById<ContainerNode>("dynamikBg");
			_iconTxtInnertexts = _item.FindById<BoundsLayoutElementNode>("iconTxtInnertexts");
			_avatar = _item.FindById<BoundsLayoutElementNode>("Avatar");
			_lucy = _item.FindById<SpriteLayoutElementNode>("Lucy");
			_mole_ava = _item.FindById<SpriteLayoutElementNode>("mole_ava");
			_sloto_boss_ava = _item.FindById<SpriteLayoutElementNode>("sloto_boss_ava");
			_silverLionTapGame_ava = _item.FindById<SpriteLayoutElementNode>("silverLionTapGame_ava");
            _shinyShow_ava = _item.FindById<SpriteLayoutElementNode>("shinyShow_ava");
			_rubyVsPearl_ava = _item.FindById<SpriteLayoutElementNode>("rubyVsPearl_ava");
			_slotoCash = _item.FindById<SpriteLayoutElementNode>("slotoCash");
			_bonusManiaRoyalFlip = _item.FindById<SpriteLayoutElementNode>("BonusManiaRoyalFlip");
			_starDiceBooster = _item.FindById<SpriteLayoutElementNode>("StarDiceBooster");
            _coinsMini = _item.FindById<SpriteLayoutElementNode>("CoinsMini");
			_tournamania = _item.FindById<SpriteLayoutElementNode>("Tournamania");
			_showPaybackBasic = _item.FindById<SpriteLayoutElementNode>("ShowPaybackBasic");
			_showPaybackPlus = _item.FindById<SpriteLayoutElementNode>("ShowPaybackPlus");
			_showPaybackDeluxe = _item.FindById<SpriteLayoutElementNode>("ShowPaybackDeluxe");
			_showCashbackRegular = _item.FindById<SpriteLayoutElementNode>("ShowCashbackRegular");
			_showCashbackPrasInClub = _item.FindById<SpriteLayoutElementNode>("ShowCashbackPrasInClub");
			_showCashbackPras = _item.FindById<SpriteLayoutElementNode>("ShowCashbackPras");
			_promotion = _item.FindById<SpriteLayoutElementNode>("Promotion");
			_dynamicImage = _item.FindById<BoundsLayoutElementNode>("dynamicImage");
			_mysteyGift = _item.FindById<SpriteLayoutElementNode>("mysteyGift");
			_levelPrize = _item.FindById<SpriteLayoutElementNode>("levelPrize");
			_bonusMania = _item.FindById<SpriteLayoutElementNode>("bonusMania");
			_ballinko = _item.FindById<SpriteLayoutElementNode>("ballinko");
			_showCard1 = _item.FindById<SpriteLayoutElementNode>("ShowCard1");
			_showCard2 = _item.FindById<SpriteLayoutElementNode>("ShowCard2");
			_showCard3 = _item.FindById<SpriteLayoutElementNode>("ShowCard3");
			_showCard4 = _item.FindById<SpriteLayoutElementNode>("ShowCard4");
			_showCard5 = _item.FindById<SpriteLayoutElementNode>("ShowCard5");
			_showCard6 = _item.FindById<SpriteLayoutElementNode>("ShowCard6");
			_showCardMGAP = _item.FindById<SpriteLayoutElementNode>("ShowCardMGAP");
			_promoCode_coins = _item.FindById<SpriteLayoutElementNode>("promoCode_coins");
			_promoCode_gems = _item.FindById<SpriteLayoutElementNode>("promoCode_gems");
			_promoCode_piggy = _item.FindById<SpriteLayoutElementNode>("promoCode_piggy");
			_leprechaun = _item.FindById<SpriteLayoutElementNode>("leprechaun");
			_stampCard = _item.FindById<SpriteLayoutElementNode>("stampCard");
			_dailyDash = _item.FindById<SpriteLayoutElementNode>("dailyDash");
			_cardPackAva = _item.FindById<SpriteLayoutElementNode>("CardPackAva");
			_clanIndication = _item.FindById<SpriteLayoutElementNode>("ClanIndication");
			_clansTournamentsIndication = _item.FindById<SpriteLayoutElementNode>("clansTournamentsIndication");
			_compensationAva = _item.FindById<SpriteLayoutElementNode>("CompensationAva");
			_gameManiaAva = _item.FindById<SpriteLayoutElementNode>("GameManiaAva");			
			_goldenBonusIcon = _item.FindById<SpriteLayoutElementNode>("GoldenBonusIcon");
			_sCBingoIcon = _item.FindById<SpriteLayoutElementNode>("SCBingoIcon");
			_wildCardAva = _item.FindById<SpriteLayoutElementNode>("WildCardAva");
			_rewardedVideo = _item.FindById<SpriteLayoutElementNode>("RewardedVideo");
			_ballinkoHeat = _item.FindById<SpriteLayoutElementNode>("ballinkoHeat");
			_trophyIcon = _item.FindById<SpriteLayoutElementNode>("TrophyIcon");
			_auction = _item.FindById<SpriteLayoutElementNode>("auction");
            _lionMiniGame = _item.FindById<SpriteLayoutElementNode>("LionMiniGame");
            _whammy = _item.FindById<SpriteLayoutElementNode>("whammy");
            _casinoGuard = _item.FindById<SpriteLayoutElementNode>("casinoGuard");
            _questSaga = _item.FindById<SpriteLayoutElementNode>("QuestSaga");
            _collectBtn = _item.FindById<ButtonNode>("collectBtn");
			_playBtn = _item.FindById<ButtonNode>("playBtn");
			_redeemBtn = _item.FindById<ButtonNode>("redeemBtn");
			_collectGiftBackBtn = _item.FindById<ButtonNode>("collectGiftBackBtn");
			_addBtn = _item.FindById<ButtonNode>("AddBtn");
			// From this point on, the searches are scoped to child containers. This lets ids such
			// as "texts" repeat under different parents.
			_txtGiftedback = _giftedBackTxt.FindById<BitmapTextNode>("txtGiftedback");
			_promocodeTxt = _moreCoinsTxt.FindById<BitmapTextNode>("promocodeTxt");
			_txtMoreCoins = _moreCoinsTxt.FindById<BitmapTextNode>("txtMoreCoins");
			_timerTxt = _timerContainer.FindById<BitmapTextNode>("TimerTxt");
			_line1InnerItem = _iconTxtInnertexts.FindById<BitmapTextNode>("line1InnerItem");
			_line0InnerItem = _iconTxtInnertexts.FindById<TtfTextNode>("line0InnerItem");
			_ava = _avatar.FindById<ContainerNode>("ava");
			_placeholder = _dynamicImage.FindById<ContainerNode>("placeholder");
			_txtCollectBtn = _collectBtn.FindById<BitmapTextNode>("txtCollectBtn");
			_txtPlay = _playBtn.FindById<BitmapTextNode>("txtPlay");
			_txtRedeem = _redeemBtn.FindById<BitmapTextNode>("txtRedeem");
			_txtCollectGiftBackBtn = _collectGiftBackBtn.FindById<BitmapTextNode>("txtCollectGiftBackBtn");
			_txtAddToAlbum = _addBtn.FindById<BitmapTextNode>("txtAddToAlbum");
			// Two different containers share the id "texts". Searching from _moreCoinsTxt and from
			// _timerContainer keeps the promo templates and the timer templates apart.
			_moreCoinsTxttexts = _moreCoinsTxt.FindById<ContainerNode>("texts");
			_timerContainertexts = _timerContainer.FindById<ContainerNode>("texts");
			_promocodeTxt_gems = _moreCoinsTxttexts.FindById<BitmapTextNode>("promocodeTxt_gems");
			_promocodeTxt_coins = _moreCoinsTxttexts.FindById<BitmapTextNode>("promocodeTxt_coins");
			_plural_day_zero = _timerContainertexts.FindById<BitmapTextNode>("plural_day_zero");
			_plural_day_one = _timerContainertexts.FindById<BitmapTextNode>("plural_day_one");
			_plural_day_two = _timerContainertexts.FindById<BitmapTextNode>("plural_day_two");
			_plural_day_few = _timerContainertexts.FindById<BitmapTextNode>("plural_day_few");
			_plural_day_many = _timerContainertexts.FindById<BitmapTextNode>("plural_day_many");
			_plural_day_other = _timerContainertexts.FindById<BitmapTextNode>("plural_day_other");
			_expiredTxt = _timerContainertexts.FindById<BitmapTextNode>("expiredTxt");

			base.InitializeComponents();
		}

		/// <summary>
		/// These public fields are assigned only by InitializeComponents. They are null until the
		/// scene has been initialized.
		/// </summary>
		public ControlNode _item;
		public SpriteNode _horisontalDivider;
		public ContainerNode _giftedBackTxt;
		public ContainerNode _moreCoinsTxt;
		public BitmapTextNode _percentTxt;
		public ContainerNode _timerContainer;
		public ContainerNode _dynamikBg;
		public BoundsLayoutElementNode _iconTxtInnertexts;
		public BoundsLayoutElementNode _avatar;
		public SpriteLayoutElementNode _lucy;
		public SpriteLayoutElementNode _mole_ava;
		public SpriteLayoutElementNode _sloto_boss_ava;
		public SpriteLayoutElementNode _silverLionTapGame_ava;
        public SpriteLayoutElementNode _shinyShow_ava;
		public SpriteLayoutElementNode _rubyVsPearl_ava;
		public SpriteLayoutElementNode _slotoCash;
		public SpriteLayoutElementNode _bonusManiaRoyalFlip;
		public SpriteLayoutElementNode _starDiceBooster;
        public SpriteLayoutElementNode _coinsMini;
		public SpriteLayoutElementNode _tournamania;
		public SpriteLayoutElementNode _showPaybackBasic;
		public SpriteLayoutElementNode _showPaybackPlus;
		public SpriteLayoutElementNode _showPaybackDeluxe;
		public SpriteLayoutElementNode _showCashbackRegular;
		public SpriteLayoutElementNode _showCashbackPrasInClub;
		public SpriteLayoutElementNode _showCashbackPras;
		public SpriteLayoutElementNode _promotion;
		public BoundsLayoutElementNode _dynamicImage;
		public SpriteLayoutElementNode _mysteyGift;
		public SpriteLayoutElementNode _levelPrize;
		public SpriteLayoutElementNode _bonusMania;
		public SpriteLayoutElementNode _ballinko;
		public SpriteLayoutElementNode _showCard1;
		public SpriteLayoutElementNode _showCard2;
		public SpriteLayoutElementNode _showCard3;
		public SpriteLayoutElementNode _showCard4;
		public SpriteLayoutElementNode _showCard5;
		public SpriteLayoutElementNode _showCard6;
		public SpriteLayoutElementNode _showCardMGAP;
		public SpriteLayoutElementNode _promoCode_coins;
		public SpriteLayoutElementNode _promoCode_gems;
		public SpriteLayoutElementNode _promoCode_piggy;
		public SpriteLayoutElementNode _leprechaun;
		public SpriteLayoutElementNode _stampCard;
		public SpriteLayoutElementNode _dailyDash;
		public SpriteLayoutElementNode _cardPackAva;
		public SpriteLayoutElementNode _clanIndication;
		public SpriteLayoutElementNode _clansTournamentsIndication;
		public SpriteLayoutElementNode _compensationAva;
		public SpriteLayoutElementNode _gameManiaAva;
		public SpriteLayoutElementNode _goldenBonusIcon;
		public SpriteLayoutElementNode _sCBingoIcon;
		public SpriteLayoutElementNode _wildCardAva;
		public SpriteLayoutElementNode _rewardedVideo;
		public SpriteLayoutElementNode _ballinkoHeat;
		public SpriteLayoutElementNode _trophyIcon;
		public SpriteLayoutElementNode _auction;
        public SpriteLayoutElementNode _lionMiniGame;
        public SpriteLayoutElementNode _whammy;
        public SpriteLayoutElementNode _casinoGuard;
        public SpriteLayoutElementNode _questSaga;
        public ButtonNode _collectBtn;
		public ButtonNode _playBtn;
		public ButtonNode _redeemBtn;
		public ButtonNode _collectGiftBackBtn;
		public ButtonNode _addBtn;
		public BitmapTextNode _txtGiftedback;
		public BitmapTextNode _promocodeTxt;
		public BitmapTextNode _txtMoreCoins;
		public BitmapTextNode _timerTxt;
		public BitmapTextNode _line1InnerItem;
		public TtfTextNode _line0InnerItem;
		public ContainerNode _ava;
		public ContainerNode _placeholder;
		public BitmapTextNode _txtCollectBtn;
		public BitmapTextNode _txtPlay;
		public BitmapTextNode _txtRedeem;
		public BitmapTextNode _txtCollectGiftBackBtn;
		public BitmapTextNode _txtAddToAlbum;
		public ContainerNode _moreCoinsTxttexts;
		public ContainerNode _timerContainertexts;
		public BitmapTextNode _promocodeTxt_gems;
		public BitmapTextNode _promocodeTxt_coins;
		public BitmapTextNode _plural_day_zero;
		public BitmapTextNode _plural_day_one;
		public BitmapTextNode _plural_day_two;
		public BitmapTextNode _plural_day_few;
		public BitmapTextNode _plural_day_many;
		public BitmapTextNode _plural_day_other;
		public BitmapTextNode _expiredTxt;

		/// <summary>
		/// Each property reads its template node's visual text at call time. Whatever text the
		/// asset node currently holds is what SetTexts, SetPromoCodesPercent and TimerExpired copy
		/// into the visible labels.
		/// </summary>
		public string PromocodeTxtGemsText
		{
			get
			{
				return _promocodeTxt_gems.GetVisualText();
			}
		}

		public string PromocodeTxtCoinsText
		{
			get
			{
				return _promocodeTxt_coins.GetVisualText();
			}
		}

		public string PluralDayZeroText
		{
			get
			{
				return _plural_day_zero.GetVisualText();
			}
		}

		public string PluralDayOneText
		{
			get
			{
				return _plural_day_one.GetVisualText();
			}
		}

		public string PluralDayTwoText
		{
			get
			{
				return _plural_day_two.GetVisualText();
			}
		}

		public string PluralDayFewText
		{
			get
			{
				return _plural_day_few.GetVisualText();
			}
		}

		public string PluralDayManyText
		{
			get
			{
				return _plural_day_many.GetVisualText();
			}
		}

		public string PluralDayOtherText
		{
			get
			{
				return _plural_day_other.GetVisualText();
			}
		}

		/// <summary>
		/// TimerExpired reads this property to fill the timer label once a countdown has run out.
		/// </summary>
		public string ExpiredTxtText
		{
			get
			{
				return _expiredTxt.GetVisualText();
			}
		}
		#endregion
	}
}
