/*
 * Drives the tap mini-game popup's visuals. It fills coin, gem and promo labels, shows and hides
 * badges, and moves widgets between animations by posting named events to their state machines.
 * Game-flow methods mix label updates with state events and awaits on GameTimer driven by
 * FramePulse, so the steps that follow an await run only after that many frame-pulsed units.
 * _gameTypePostfix, compared with PremiumRoundId, picks the premium or freemium branch wherever
 * the two differ, and _finalPopupType limits which totals are written. Click handlers only forward
 * to other handlers, and Dispose detaches them before the SKU icons are disposed and the base
 * popup is torn down.
 */
#pragma warning disable 109

using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Melretix.Common.PluralTextManager.Resolver;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SilverLion.Data;
using BRITEVEX.SilverLion.View.AdditionalResources;
using BRITEVEX.SilverLion.View.Tooltip;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BRITEVEX.SilverLion.View.Game {
	public partial class SilverLionTapGameView : PopupV3<Unit>, ISilverLionTapsGameView, IPresenterView, ISilverLionTapsRewardView, ISilverLionViewNotifier, ISilverLionTapsGameTransitionView, ISilverLionTapGameRoarView, ISilverLionTapGameTooltipView {
		/// <summary>
		/// Puts the view straight into its finished look. Both totals are written, the finish
		/// button gets TxtGreateText, the lion goes to its repeating premium idle, the silverlion
		/// plays its finish state and the final SKU rewards are shown. The bowl is then set to 100
		/// whatever coins and gems were passed.
		/// </summary>
		public void ShowTransitionRestoring(double coins, double gems) {
			_txt_coins.TextRenderer.Text = coins.ToCommaSeparatedString();
			_txt_gems.TextRenderer.Text = gems.ToCommaSeparatedString();
			_txt_finish_btn.TextRenderer.Text = TxtGreateText;

			Lion_IdlePremiumRepeat();
			Silverlion_Finish();
			ShowFinalSkuRewards();

			UpdateBowlProgress(100d);

			// The coins-and-gems basket plays only for a positive gem count, so zero or a negative
			// amount leaves the basket as it was.
			if (gems > 0) {
				Basket_CoinsGems();
			}
		}

		public async Task OnGameResumed() {
			// The hit button stays disabled for the whole countdown, so taps made before the timer
			// ends are never registered.
			_btn_hit.Disabled = true;
			_txt_to_start.Visible = false;

			Shadow_Hide();
			Timer_Show();

			// Waits TimerCountdownTime on the frame pulse, so nothing below runs until the
			// countdown has elapsed.
			await GameTimer.Wait(TimerCountdownTime, FramePulse);

			// The shift is relative, so each resume lowers the shadow's DrawOrder by a further 2
			// rather than setting a fixed value.
			_shadow.DrawOrder -= 2;
			_btn_hit.Disabled = false;
		}

		/// <summary>
		/// Picks the badge slot from the index: 0 is left, 1 is center and 2 is right. Any other
		/// value falls through the switch and shows nothing.
		/// </summary>
		public void ShowGameManiaBadge(int modelSphereId) {
			switch (modelSphereId) {
				case 0:
					SKU_revard_leftstar_GameMania();
					break;

				case 1:
					SKU_revard_centerstar_GameMania();
					break;

				case 2:
					SKU_revard_rightstar_GameMania();
					break;
			}
		}

		/// <summary>
		/// Only the left SKU holder's bounding rectangle is returned, whichever slot is in use.
		/// </summary>
		public Rectangle GetSkuHolderBounds() {
			return _sKU_left.BoundingRect;
		}

		/// <summary>
		/// Writes the amount as "+N" (5 gives "+5") and fills the label beside it with the plural
		/// form that ExtraSecondsPluralPattern resolves for the same N. The badge animation starts
		/// after both labels are set.
		/// </summary>
		public void ShowExtraTimeBadge(int additionalPromoRoundTime) {
			TextHelpers.ChangeText(_txt_second, $"+{additionalPromoRoundTime}");
			_txt_extra_second.TextRenderer.Text = _pluralTextResolver.InitFromArt(this, ExtraSecondsPluralPattern).Resolve(additionalPromoRoundTime);

			Badge_ShowExtraTime();
		}

		public void HideExtraTimeBadge(int additionalPromoRoundTime) {
			Badge_HideExtraTime();
		}

		/// <summary>
		/// Decides which trigger starts the game. The promo path waits for a "ReadyForTap" event
		/// that passes through a filter on _jp_lightning. The normal path waits for _inGameState to
		/// be entered. Either way OnInGameStateEnter runs.
		/// </summary>
		public void SubscribeToStart(bool isPromoAnimation) {
			if (isPromoAnimation) {
				_jp_lightning.EventFilters.Add((new EventFilterByEventName("ReadyForTap", OnInGameStateEnter)));
			} else {
				_inGameState.Entered += OnInGameStateEnter;
			}
		}

		private void OpenStatuesMouth() {
			// A non-premium round opens the totem on _bg_anim itself. A premium round opens it on
			// the premium background view, which is expected to be _bg_anim's first child.
			if (_gameTypePostfix != PremiumRoundId) {
				Bg_anim_OpenTotem();
			} else if (_gameTypePostfix == PremiumRoundId) {
				// First() throws if _bg_anim has no children. The cast gives null when the first
				// child has another type, and in that case nothing is opened.
				var premiumView = _bg_anim.Children.First() as SilverLionTapGamePremiumBgView;
				if (premiumView != null) {
					premiumView.Bg_container_OpenTotem();
				}
			}
		}

		/// <summary>
		/// Writes "+N" into the time label and the plural form from InnerCircleSecondsPluralPattern
		/// into the caption, then plays the inner-circle badge.
		/// </summary>
		public void ShowVipBenefitBadge(int durationSec) {
			TextHelpers.ChangeText(_txt_time, $"+{durationSec}");
			_txtInnerCircle.TextRenderer.Text = _pluralTextResolver.InitFromArt(this, InnerCircleSecondsPluralPattern).Resolve(durationSec);
			Badge_ShowInnerCircle();
		}

		public void ShowDefaultText() {
			Txt_progress_saved_Anim();
		}

		public void ShowOnlyVipBenefitText(int durationSec) {
			// The resolved plural form is used as a format string, and its first placeholder
			// receives durationSec as text. Both the choice of form and the number shown therefore
			// depend on the same duration.
			_txt_inner.TextRenderer.Text = string.Format(_pluralTextResolver.InitFromArt(this, InnerCircleTransitionSecondsPluralPattern).Resolve(durationSec), durationSec.ToString());
			Txt_progress_saved_InnerCircle();
		}

		/// <summary>
		/// Fills the inner-circle label and the broken-tiles label the same way as the single-text
		/// variants. One combined animation then shows both.
		/// </summary>
		public void ShowVipAndTilesPromoText(int durationSec, int openedTilesCount) {
			_txt_inner.TextRenderer.Text = string.Format(_pluralTextResolver.InitFromArt(this, InnerCircleTransitionSecondsPluralPattern).Resolve(durationSec), durationSec.ToString());
			_txt_broken_tiles.TextRenderer.Text = string.Format(_pluralTextResolver.InitFromArt(this, ExtraTilesPluralPattern).Resolve(openedTilesCount), openedTilesCount.ToString());
			Txt_progress_saved_BrokenTilesInnerCircle();
		}

		/// <summary>
		/// Shares its labels with ShowTilesPromoAndTimeText. The two methods differ only in the
		/// broken-tiles label and in the animation each one triggers.
		/// </summary>
		public void ShowExtraPromoTimeText(int durationSec) {
			_txt_extra_second_transition_title.TextRenderer.Text = string.Format(_pluralTextResolver.InitFromArt(this, ExtraSecondsPluralPattern).Resolve(durationSec), durationSec.ToString());
			_txt_transition_extra_seconds.TextRenderer.Text = $"+{durationSec}";
			Txt_progress_saved_ExtraSecondWithoutBrokenTiles();
		}

		public void ShowTilesPromoText(int openedTilesCount) {
			_txt_broken_tiles.TextRenderer.Text = string.Format(_pluralTextResolver.InitFromArt(this, ExtraTilesPluralPattern).Resolve(openedTilesCount), openedTilesCount.ToString());
			Txt_progress_saved_BrokenTiles();
		}

		/// <summary>
		/// Writes the same seconds labels as ShowExtraPromoTimeText plus the broken-tiles label,
		/// then plays the extra-seconds variant of the progress-saved animation.
		/// </summary>
		public void ShowTilesPromoAndTimeText(int durationSec, int openedTilesCount) {
			_txt_extra_second_transition_title.TextRenderer.Text = string.Format(_pluralTextResolver.InitFromArt(this, ExtraSecondsPluralPattern).Resolve(durationSec), durationSec.ToString());
			_txt_transition_extra_seconds.TextRenderer.Text = $"+{durationSec}";
			_txt_broken_tiles.TextRenderer.Text = string.Format(_pluralTextResolver.InitFromArt(this, ExtraTilesPluralPattern).Resolve(openedTilesCount), openedTilesCount.ToString());
			Txt_progress_saved_ExtraSeconds();
		}

		public void HideVipBenefitBadge() {
			Badge_HideInnerCircle();
		}

		/// <summary>
		/// Uses the same tile plural pattern as the transition texts but writes into the promo
		/// tooltip, then shows that tooltip.
		/// </summary>
		public void ShowTilesPromoMessage(int openedTilesCount) {
			_txt_tooltip_promo.TextRenderer.Text = string.Format(_pluralTextResolver.InitFromArt(this, ExtraTilesPluralPattern).Resolve(openedTilesCount), openedTilesCount.ToString());
			PromoTooltip_Show();
		}

		/// <summary>
		/// Only the item 0 and item 2 reward animations get the new draw order.
		/// </summary>
		private void ChangeRewardAnimDrawOrder(int drawOrder) {
			_item_0SKU_anim.DrawOrder = drawOrder;
			_item_2SKU_anim.DrawOrder = drawOrder;
		}

		/// <summary>
		/// Builds both ids by appending the number to its pattern: item 2, tile 3 gives
		/// JpItemIdPattern followed by "2", then JpItemTileIdPattern followed by "3". If the item
		/// node is missing, the null-conditional returns null and no exception is thrown.
		/// </summary>
		private ControlNode FindJpPanelTileNode(int itemId, int tileId) {
			return _jp_panel.FindById($"{JpItemIdPattern}{itemId}")?.FindById<ControlNode>($"{JpItemTileIdPattern}{tileId}");
		}

		/// <summary>
		/// Works the queue as a round-robin pool. The front particle is taken, its renderers are
		/// reset so the effect restarts from the beginning, it is sent the show event and it goes
		/// back to the tail. With particles A, B and C, successive calls show A, B, C, A and so on.
		/// An empty queue makes Dequeue throw.
		/// </summary>
		private static void OnShowCoinGemsParticle(Queue<ControlNode> particleQueue) {
			var particle = particleQueue.Dequeue();
			foreach (var particleRenderer in particle.FindByType<ParticleRendererNode>()) {
				particleRenderer.Reset();
			}
			particle.StateMachine.SendEvent(new ParamEvent<string>(ShowStateId));
			particleQueue.Enqueue(particle);
		}

		/// <summary>
		/// Readies the end screen. The hit button is disabled and hidden, the premium totem is
		/// closed, and the code waits as long as the big coin's show state lasts before it stops
		/// the freemium background and writes the final texts.
		/// </summary>
		private async Task ShowPrepareFinalAnimation(double coins, double gems) {
			// The duration is read from _big_coin_0's show state, and the int cast further down
			// drops any fractional part.
			var duration = _big_coin_0.FindStateDuration(ShowStateId);
			_btn_hit.Disabled = true;

			if (_gameTypePostfix == PremiumRoundId) {
				var bg = _bg_anim.Children.First() as SilverLionTapGamePremiumBgView;
				if (bg != null) {
					bg.Bg_container_CloseTotem();
				}
			}
			// The event name is built from the current postfix, so the hide animation matches
			// whichever round type is running.
			_btn_hit.PostStateMachineEvent($"hide_{_gameTypePostfix}");
			await GameTimer.Wait((int)duration, FramePulse);

			if (_gameTypePostfix != PremiumRoundId) {
				_bg_Freemium.Stop();
			}
			
			// When the popup type is MinCap the coins label keeps its previous text. Gems and the
			// button caption are written in every case.
			if (_finalPopupType != SilverLionTapGameFinalPopupType.MinCap) {
				_txt_coins.TextRenderer.Text = coins.ToCommaSeparatedString();
			}
			_txt_gems.TextRenderer.Text = gems.ToCommaSeparatedString();
			_txt_finish_btn.TextRenderer.Text = TxtCollectText;
		}

		/// <summary>
		/// Collects every child of _silverlion whose name matches the pattern into a queue sized to
		/// the match count, keeping the order of the lookup result. The queue is the pool that
		/// OnShowCoinGemsParticle cycles through.
		/// </summary>
		private Queue<ControlNode> GetCreatedParticlesQueueByPattern(string particlePattern) {
			var particles = _silverlion.GetAllChildByPattern<ControlNode>(particlePattern);
			var particleQueue = new Queue<ControlNode>(particles.Count);
			foreach (var particle in particles) {
				particleQueue.Enqueue(particle);
			}

			return particleQueue;
		}

		private void OnCloseClicked() {
			CloseButtonClicked();
		}

		/// <summary>
		/// Logs the click at Info level before forwarding it, so each purchase attempt shows up in
		/// the log.
		/// </summary>
		private void OnPurchaseClicked() {
			Log.Log(XLog.LogLevel.Info, "Buy button clicked");
			BuyButtonClicked();
		}

		private void OnCollectClicked() {
			// The button is disabled before coins are received, so a second click cannot start
			// another receive for the same reward.
			_collectBtn.Disabled = true;
			OnCoinsReceive(_containerAnimation);
		}

		private void OnButtonInfoClicked() {
			OnInfoButtonClicked();
		}

		private void OnInGameStateEnter() {
			// Clears every filter on _jp_lightning, not only the ReadyForTap one, so the promo
			// trigger cannot fire this handler again.
			_jp_lightning.EventFilters.Clear();
			OnIntroAnimationFinished();
			// Re-enables the info button, shows the button container and posts the freemium button
			// background. This handler never chooses the premium background.
			_btn_info.Disabled = false;
			Btn_container_Show();
			Bg_btn_anim_ShowFreemium();
		}

		/// <summary>
		/// Disposes the children of all six SKU holders, the animated and static holder for each of
		/// the left, center and right slots, so no icon outlives the view.
		/// </summary>
		private void RemoveSkuIconsFromView() {
			_sKU_animSKU_left.RemoveAllChildren(ComponentRemoveMode.Dispose);
			_sKU_left.RemoveAllChildren(ComponentRemoveMode.Dispose);
			_sKU_animSKU_center.RemoveAllChildren(ComponentRemoveMode.Dispose);
			_sKU_center.RemoveAllChildren(ComponentRemoveMode.Dispose);
			_sKU_animSKU_right.RemoveAllChildren(ComponentRemoveMode.Dispose);
			_sKU_right.RemoveAllChildren(ComponentRemoveMode.Dispose);
		}

		protected override void Dispose(bool disposing) {
			// Handlers are detached first so that widgets which outlive the view cannot call back
			// into it once it is disposed. SKU icons and tooltip subscriptions are released next,
			// and Disposing runs before the base class disposes.
			_btn_hit.Clicked -= OnTapClicked;
			_btn_info.Clicked -= OnButtonInfoClicked;
			_collectBtn.Clicked -= OnCollectClicked;
			_inGameState.Entered -= OnInGameStateEnter;
			_buyBtn.Clicked -= OnPurchaseClicked;
			_closeBtn.Clicked -= OnCloseClicked;
			RemoveSkuIconsFromView();
			UnsubscribeTooltipRequests();

			Disposing();
			base.Dispose(disposing);
		}

		#region WidgetDefinitons

		#region SilverlionWidget

		/// <summary>
		/// Each wrapper below posts one named event to one widget's state machine. Some use literal
		/// names and others use shared constants such as DefaultStateId, StaticStateId, ShowStateId
		/// and HideStateId.
		/// </summary>
		public void Silverlion_Default() => _silverlion.PostStateMachineEvent(DefaultStateId);
		public void Silverlion_Intro() => _silverlion.PostStateMachineEvent("Intro");
		public void Silverlion_InGame() => _silverlion.PostStateMachineEvent(InGameFreemiumStateId);
		public void Silverlion_Finish() => _silverlion.PostStateMachineEvent("finish");
		public void Silverlion_Jp() => _silverlion.PostStateMachineEvent("jp");
		public void Silverlion_Transition() => _silverlion.PostStateMachineEvent("transition");
		public void Silverlion_IntroPremium() => _silverlion.PostStateMachineEvent("IntroPremium");
		public void Silverlion_InGamePremium() => _silverlion.PostStateMachineEvent("InGamePremium");
		#endregion

		#region Bg_animWidget

		public void Bg_anim_Static() => _bg_anim.PostStateMachineEvent(StaticStateId);
		public void Bg_anim_Intro() => _bg_anim.PostStateMachineEvent("intro");
		public void Bg_anim_Shake() => _bg_anim.PostStateMachineEvent("shake");

		public void Bg_anim_CloseTotem() => _bg_anim.PostStateMachineEvent("closeTotem");
		public void Bg_anim_OpenTotem() => _bg_anim.PostStateMachineEvent("openTotem");
		public void Bg_anim_StaticOpen() => _bg_anim.PostStateMachineEvent("staticOpen");
		#endregion

		#region Btn_containerWidget

		public void Btn_container_Default() => _btn_container.PostStateMachineEvent(DefaultStateId);
		public void Btn_container_Show() => _btn_container.PostStateMachineEvent(ShowStateId);
		#endregion

		#region Bg_btn_animWidget

		public void Bg_btn_anim_Default() => _bg_btn_anim.PostStateMachineEvent(DefaultStateId);
		public void Bg_btn_anim_ShowFreemium() => _bg_btn_anim.PostStateMachineEvent("showFreemium");
		public void Bg_btn_anim_ShowPremium() => _bg_btn_anim.PostStateMachineEvent("showPremium");
		#endregion

		#region Btn_anim

		public void Btn_anim_Lightning() => _btn_anim.PostStateMachineEvent("lightning");
		public void Btn_anim_Anim() => _btn_anim.PostStateMachineEvent("anim");
		#endregion

		#region Btn_hitWidget

		/// <summary>
		/// These are the hit button's fixed-name counterparts to the postfix-built event in
		/// ShowPrepareFinalAnimation.
		/// </summary>
		public void Btn_hit_UpFreemium() => _btn_hit.PostStateMachineEvent("up_Freemium");
		public void Btn_hit_HideFreemium() => _btn_hit.PostStateMachineEvent("hide_Freemium");
		public void Btn_hit_UpPremium() => _btn_hit.PostStateMachineEvent("up_Premium");
		public void Btn_hit_HidePremium() => _btn_hit.PostStateMachineEvent("hide_Premium");
		#endregion

		#region LionWidget

		public void Lion_Default() => _lion.PostStateMachineEvent(DefaultStateId);
		public void Lion_IdleFreemium() => _lion.PostStateMachineEvent("idle_Freemium");
		public void Lion_IdlePremium() => _lion.PostStateMachineEvent("idle_Premium");
		public void Lion_InFreemium() => _lion.PostStateMachineEvent("in_Freemium");
		public void Lion_InPremium() => _lion.PostStateMachineEvent("in_Premium");
		public void Lion_OutFreemium() => _lion.PostStateMachineEvent("out_Freemium");
		public void Lion_OutPremium() => _lion.PostStateMachineEvent("out_Premium");
		public void Lion_StatikFreemium() => _lion.PostStateMachineEvent("statik_Freemium");
		public void Lion_StatikPremium() => _lion.PostStateMachineEvent("statik_Premium");
		public void Lion_Transitions() => _lion.PostStateMachineEvent("transitions");
		public void Lion_WinFreemium() => _lion.PostStateMachineEvent("win_Freemium");
		public void Lion_WinPremium() => _lion.PostStateMachineEvent("win_Premium");

		/// <summary>
		/// The _repeat variants post separate events from their one-shot counterparts above.
		/// ShowTransitionRestoring uses the premium idle repeat.
		/// </summary>
		public void Lion_IdleFreemiumRepeat() => _lion.PostStateMachineEvent("idle_Freemium_repeat");
		public void Lion_IdlePremiumRepeat() => _lion.PostStateMachineEvent("idle_Premium_repeat");
		public void Lion_InFreemiumRepeat() => _lion.PostStateMachineEvent("in_Freemium_repeat");
		public void Lion_InPremiumRepeat() => _lion.PostStateMachineEvent("in_Premium_repeat");
		public void Lion_OutFreemiumRepeat() => _lion.PostStateMachineEvent("out_Freemium_repeat");
		public void Lion_OutPremiumRepeat() => _lion.PostStateMachineEvent("out_Premium_repeat");
		public void Lion_StatikFreemiumRepeat() => _lion.PostStateMachineEvent("statik_Freemium_repeat");
		public void Lion_StatikPremiumRepeat() => _lion.PostStateMachineEvent("statik_Premium_repeat");
		public void Lion_TransitionsRepeat() => _lion.PostStateMachineEvent("transitions_repeat");
		public void Lion_WinFreemiumRepeat() => _lion.PostStateMachineEvent("win_Freemium_repeat");
		public void Lion_WinPremiumRepeat() => _lion.PostStateMachineEvent("win_Premium_repeat");
		#endregion

		#region Btn_infoWidget

		public void Btn_info_Up() => _btn_info.PostStateMachineEvent("up");
		#endregion
		
		#region Win_boardWidget

		public void Win_board_Default() => _win_board.PostStateMachineEvent(DefaultStateId);
		public void Win_board_WinBigCoins() => _win_board.PostStateMachineEvent("winBigCoins");
		public void Win_board_WinCoins() => _win_board.PostStateMachineEvent("winCoins");
		public void Win_board_WinGemes() => _win_board.PostStateMachineEvent("winGemes");
		public void Win_board_WinShake() => _win_board.PostStateMachineEvent("winShake");
		#endregion

		#region Cup_roundWidget

		public void Cup_round_Fremium() => _cup_round.PostStateMachineEvent("Fremium");
		/// <summary>
		/// Uses the same PremiumRoundId constant as the event name that _gameTypePostfix is
		/// compared with elsewhere.
		/// </summary>
		public void Cup_round_Premium() => _cup_round.PostStateMachineEvent(PremiumRoundId);
		#endregion

		#region Cup_maskWidget

		public void Cup_mask_Static() => _cup_mask.PostStateMachineEvent(StaticStateId);
		public void Cup_mask_Anim() => _cup_mask.PostStateMachineEvent("anim");
		#endregion

		#region Mask_cupWidget

		public void Mask_cup_MaskFremium() => _mask_cup.PostStateMachineEvent("MaskFremium");
		public void Mask_cup_MaskPremium() => _mask_cup.PostStateMachineEvent("MaskPremium");
		#endregion

		#region CoinsGemsParticle_9Widget

		/// <summary>
		/// Each numbered coins-and-gems particle has a Hide and a Show wrapper that use the shared
		/// HideStateId and ShowStateId events.
		/// </summary>
		public void CoinsGemsParticle_9_Hide() => _coinsGemsParticle_9.PostStateMachineEvent(HideStateId);
		public void CoinsGemsParticle_9_Show() => _coinsGemsParticle_9.PostStateMachineEvent(ShowStateId);
		#endregion

		#region CoinsGemsParticle_8Widget

		public void CoinsGemsParticle_8_Hide() => _coinsGemsParticle_8.PostStateMachineEvent(HideStateId);
		public void CoinsGemsParticle_8_Show() => _coinsGemsParticle_8.PostStateMachineEvent(ShowStateId);
		#endregion

		#region CoinsGemsParticle_7Widget

		public void CoinsGemsParticle_7_Hide() => _coinsGemsParticle_7.PostStateMachineEvent(HideStateId);
		public void CoinsGemsParticle_7_Show() => _coinsGemsParticle_7.PostStateMachineEvent(ShowStateId);
		#endregion

		#region CoinsGemsParticle_6Widget

		public void CoinsGemsParticle_6_Hide() => _coinsGemsParticle_6.PostStateMachineEvent(HideStateId);
		public void CoinsGemsParticle_6_Show() => _coinsGemsParticle_6.PostStateMachineEvent(ShowStateId);
		#endregion

		#region CoinsGemsParticle_5Widget

		public void CoinsGemsParticle_5_Hide() => _coinsGemsParticle_5.PostStateMachineEvent(HideStateId);
		public void CoinsGemsParticle_5_Show() => _coinsGemsParticle_5.PostStateMachineEvent(ShowStateId);
		#endregion

		#region CoinsGemsParticle_4Widget

		public void CoinsGemsParticle_4_Hide() => _coinsGemsParticle_4.PostStateMachineEvent(HideStateId);
		public void CoinsGemsParticle_4_Show() => _coinsGemsParticle_4.PostStateMachineEvent(ShowStateId);
		#endregion

		#region CoinsGemsParticle_3Widget

		public void CoinsGemsParticle_3_Hide() => _coinsGemsParticle_3.PostStateMachineEvent(HideStateId);
		public void CoinsGemsParticle_3_Show() => _coinsGemsParticle_3.PostStateMachineEvent(ShowStateId);
		#endregion

		#region CoinsGemsParticle_2Widget

		public void CoinsGemsParticle_2_Hide() => _coinsGemsParticle_2.PostStateMachineEvent(HideStateId);
		public void CoinsGemsParticle_2_Show() => _coinsGemsParticle_2.PostStateMachineEvent(ShowStateId);
		#endregion

		#region CoinsGemsParticle_1Widget

		public void CoinsGemsParticle_1_Hide() => _coinsGemsParticle_1.PostStateMachineEvent(HideStateId);
		public void CoinsGemsParticle_1_Show() => _coinsGemsParticle_1.PostStateMachineEvent(ShowStateId);
		#endregion

		#region CoinsGemsParticle_0Widget

		public void CoinsGemsParticle_0_Hide() => _coinsGemsParticle_0.PostStateMachineEvent(HideStateId);
		public void CoinsGemsParticle_0_Show() => _coinsGemsParticle_0.PostStateMachineEvent(ShowStateId);
		#endregion

		#region CoinsParticle_29Widget

		/// <summary>
		/// The numbered coins particles follow the same Hide and Show pattern with the shared state
		/// constants.
		/// </summary>
		public void CoinsParticle_29_Hide() => _coinsParticle_29.PostStateMachineEvent(HideStateId);
		public void CoinsParticle_29_Show() => _coinsParticle_29.PostStateMachineEvent(ShowStateId);
		#endregion

		#region CoinsParticle_28Widget

		public void CoinsParticle_28_Hide() => _coinsParticle_28.PostStateMachineEvent(HideStateId);
		public void CoinsParticle_28_Show() => _coinsParticle_28.PostStateMachineEvent(ShowStateId);
		#endregion

		#region CoinsParticle_27Widget

		public void CoinsParticle_27_Hide() => _coinsParticle_27.PostStateMachineEvent(HideStateId);
		public void CoinsParticle_27_Show() => _coinsParticle_27.PostStateMachineEvent(ShowStateId);
		#endregion

		#region CoinsParticle_26Widget

		public void CoinsParticle_26_Hide() => _coinsParticle_26.PostStateMachineEvent(HideStateId);
		public void CoinsParticle_26_Show() => _coinsParticle_26.PostStateMachineEvent(ShowStateId);
		#endregion

		#region CoinsParticle_25Widget

		public void CoinsParticle_25_Hide() => _coinsParticle_25.PostStateMachineEvent(HideStateId);
		public void CoinsParticle_25_Show() => _coinsParticle_25.PostStateMachineEvent(ShowStateId);
		#endregion

		#region CoinsParticle_24Widget

		public void CoinsParticle_24_Hide() => _coinsParticle_24.PostStateMachineEvent(HideStateId);
		public void CoinsParticle_24_Show() => _coinsParticle_24.PostStateMachineEvent(ShowStateId);
		#endregion

		#region CoinsParticle_23Widget

		public void CoinsParticle_23_Hide() => _coinsParticle_23.PostStateMachineEvent(HideStateId);
		public void CoinsParticle_23_Show() => _coinsParticle_23.PostStateMachineEvent(ShowStateId);
		#endregion

		#region CoinsParticle_22Widget

		public void CoinsParticle_22_Hide() => _coinsParticle_22.PostStateMachineEvent(HideStateId);
		public void CoinsParticle_22_Show() => _coinsParticle_22.PostStateMachineEvent(ShowStateId);
		#endregion

		#region CoinsParticle_21Widget

		public void CoinsParticle_21_Hide() => _coinsParticle_21.PostStateMachineEvent(HideStateId);
		public void CoinsParticle_21_Show() => _coinsParticle_21.PostStateMachineEvent(ShowStateId);
		#endregion
		#endregion
	}
}
#pragma warning restore 109
