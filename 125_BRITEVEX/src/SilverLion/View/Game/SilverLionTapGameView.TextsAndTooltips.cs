/*
 * Exposes the displayed text of many text nodes of the tap game view and runs its item tooltips.
 * Touching a tooltip widget turns the last digit of its id into an item id and passes it to
 * OnTooltipShowRequested. ShowTooltip then hides all tooltips, restarts a shared timer, fills the
 * tile counter and SKU texts, and posts the show state. When the timer elapses, HideAllTooltips
 * returns every tooltip to its default state. SubscribeTooltipRequests must run before ShowTooltip
 * or any touch, because it fills _tooltips.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SilverLion.View.Tooltip;

namespace BRITEVEX.SilverLion.View.Game
{
	public partial class SilverLionTapGameView : 
		PopupV3<Monosyne.Unit>, 
		ISilverLionTapsGameView, 
		IPresenterView, 
		ISilverLionTapsRewardView, 
		ISilverLionViewNotifier, 
		ISilverLionTapsGameTransitionView, 
		ISilverLionTapGameRoarView, 
		ISilverLionTapGameTooltipView
	{
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("SilverLionTapGameView");

		// Exposed      
		public string TxtSlotoCardsStarsText
		{
			get { return TextHelpers.GetVisualText(_txt_sloto_cards_stars); }
		}

		public string TxtSlotoCardsStarText
		{
			get { return TextHelpers.GetVisualText(_txt_sloto_cards_star); }
		}

		public string TxtMFEText
		{
			get { return TextHelpers.GetVisualText(_txt_MFE); }
		}

		public string TxtTooltipPromoOneText
		{
			get { return TextHelpers.GetVisualText(_txt_tooltip_promo_one); }
		}

		public string TxtTooltipPromoOtherText
		{
			get { return TextHelpers.GetVisualText(_txt_tooltip_promo_other); }
		}

		public string TxtTooltipPromoZeroText
		{
			get { return TextHelpers.GetVisualText(_txt_tooltip_promo_zero); }
		}

		public string TxtTooltipPromoTwoText
		{
			get { return TextHelpers.GetVisualText(_txt_tooltip_promo_two); }
		}

		public string TxtTooltipPromoFewText
		{
			get { return TextHelpers.GetVisualText(_txt_tooltip_promo_few); }
		}

		public string TxtTooltipPromoManyText
		{
			get { return TextHelpers.GetVisualText(_txt_tooltip_promo_many); }
		}

		public string TxtStartText
		{
			get { return TextHelpers.GetVisualText(_txt_start); }
		}

		public string TxtContinueText
		{
			get { return TextHelpers.GetVisualText(_txt_continue); }
		}

		public string TxtExtraSecondOtherText
		{
			get { return TextHelpers.GetVisualText(_txt_extra_second_other); }
		}

		public string TxtExtraSecondZeroText
		{
			get { return TextHelpers.GetVisualText(_txt_extra_second_zero); }
		}

		public string TxtExtraSecondOneText
		{
			get { return TextHelpers.GetVisualText(_txt_extra_second_one); }
		}

		public string TxtExtraSecondTwoText
		{
			get { return TextHelpers.GetVisualText(_txt_extra_second_two); }
		}

		public string TxtExtraSecondFewText
		{
			get { return TextHelpers.GetVisualText(_txt_extra_second_few); }
		}

		public string TxtExtraSecondManyText
		{
			get { return TextHelpers.GetVisualText(_txt_extra_second_many); }
		}

		public string TxtBadgeManyText
		{
			get { return TextHelpers.GetVisualText(_txt_badge_many); }
		}

		public string TxtBadgeFewText
		{
			get { return TextHelpers.GetVisualText(_txt_badge_few); }
		}

		public string TxtBadgeTwoText
		{
			get { return TextHelpers.GetVisualText(_txt_badge_two); }
		}

		public string TxtBadgeOneText
		{
			get { return TextHelpers.GetVisualText(_txt_badge_one); }
		}

		public string TxtBadgeZeroText
		{
			get { return TextHelpers.GetVisualText(_txt_badge_zero); }
		}

		public string TxtBadgeOtherText
		{
			get { return TextHelpers.GetVisualText(_txt_badge_other); }
		}

		public string TxtBrokenTooltipOtherText
		{
			get { return TextHelpers.GetVisualText(_txt_broken_tooltip_other); }
		}

		public string TxtBrokenTooltipZeroText
		{
			get { return TextHelpers.GetVisualText(_txt_broken_tooltip_zero); }
		}

		public string TxtBrokenTooltipOneText
		{
			get { return TextHelpers.GetVisualText(_txt_broken_tooltip_one); }
		}

		public string TxtBrokenTooltipTwoText
		{
			get { return TextHelpers.GetVisualText(_txt_broken_tooltip_two); }
		}

		public string TxtBrokenTooltipFewText
		{
			get { return TextHelpers.GetVisualText(_txt_broken_tooltip_few); }
		}

		public string TxtBrokenTooltipManyText
		{
			get { return TextHelpers.GetVisualText(_txt_broken_tooltip_many); }
		}

		public string TxtCollectText
		{
			get { return TextHelpers.GetVisualText(_txt_collect); }
		}

		public string TxtGreateText
		{
			get { return TextHelpers.GetVisualText(_txt_greate); }
		}

		public string TxtBrokenOtherText
		{
			get { return TextHelpers.GetVisualText(_txt_broken_other); }
		}

		public string TxtBrokenZeroText
		{
			get { return TextHelpers.GetVisualText(_txt_broken_zero); }
		}

		public string TxtBrokenOneText
		{
			get { return TextHelpers.GetVisualText(_txt_broken_one); }
		}

		public string TxtBrokenTwoText
		{
			get { return TextHelpers.GetVisualText(_txt_broken_two); }
		}

		public string TxtBrokenFewText
		{
			get { return TextHelpers.GetVisualText(_txt_broken_few); }
		}

		public string TxtBrokenManyText
		{
			get { return TextHelpers.GetVisualText(_txt_broken_many); }
		}

		public string TxtInnerCircleZeroText
		{
			get { return TextHelpers.GetVisualText(_txt_inner_circle_zero); }
		}

		public string TxtInnerCircleOneText
		{
			get { return TextHelpers.GetVisualText(_txt_inner_circle_one); }
		}

		public string TxtInnerCircleTwoText
		{
			get { return TextHelpers.GetVisualText(_txt_inner_circle_two); }
		}

		public string TxtInnerCircleFewText
		{
			get { return TextHelpers.GetVisualText(_txt_inner_circle_few); }
		}

		public string TxtInnerCircleManyText
		{
			get { return TextHelpers.GetVisualText(_txt_inner_circle_many); }
		}

		public string TxtInnerCircleOtherText
		{
			get { return TextHelpers.GetVisualText(_txt_inner_circle_other); }
		}

		public string TxtExtraTimePromoZeroText
		{
			get { return TextHelpers.GetVisualText(_txt_extra_time_promo_zero); }
		}

		public string TxtExtraTimePromoOneText
		{
			get { return TextHelpers.GetVisualText(_txt_extra_time_promo_one); }
		}

		public string TxtExtraTimePromoTwoText
		{
			get { return TextHelpers.GetVisualText(_txt_extra_time_promo_two); }
		}

		public string TxtExtraTimePromoFewText
		{
			get { return TextHelpers.GetVisualText(_txt_extra_time_promo_few); }
		}

		public string TxtExtraTimePromoManyText
		{
			get { return TextHelpers.GetVisualText(_txt_extra_time_promo_many); }
		}

		public string TxtExtraTimePromoOtherText
		{
			get { return TextHelpers.GetVisualText(_txt_extra_time_promo_other); }
		}

		public string TxtForText
		{
			get { return TextHelpers.GetVisualText(_txt_for); }
		}

		public string TxtRoundOnUsText
		{
			get { return TextHelpers.GetVisualText(_txt_round_on_us); }
		}

		/// <summary>
		/// itemId indexes _tooltips directly, so it must be a valid index into the list that
		/// SubscribeTooltipRequests built, and tooltipTexts must hold keys 0 and 2 or the
		/// dictionary lookup throws.
		/// </summary>
		public void ShowTooltip(int itemId, int maxTilesCount, int tilesCount,
			Dictionary<int, string> tooltipTexts)
		{
			// A tooltip already in its show state is left as it is, so tapping it again neither
			// restarts the hide timer nor rewrites its texts.
			if(_tooltips[itemId].StateMachine.GetActiveStates().Any(x => x.Id == ShowStateId))
				return;

			// Hiding every tooltip first means only the requested one ends up shown after this
			// call, and resetting before starting makes the full timer interval count from now.
			HideAllTooltips();
			_tooltipTimer.Reset();
			_tooltipTimer.Start();

			var txtTiles = _tooltips[itemId].FindById<BitmapTextNode>(TooltipTilesTxtId);
			// The counter shows maxTilesCount minus tilesCount over the maximum: with a maximum of
			// 10 and a tilesCount of 3 it reads "7/10".
			var currentTiles = maxTilesCount - tilesCount;
			txtTiles.TextRenderer.Text = $"{currentTiles}/{maxTilesCount}";
			// Only the entries for keys 0 and 2 are used, and they go to fixed SKU text nodes
			// rather than into the tooltip chosen by itemId.
			_tooltip0txt_sku.TextRenderer.Text = tooltipTexts[0];
			_tooltip2txt_sku.TextRenderer.Text = tooltipTexts[2];
			_tooltips[itemId].PostStateMachineEvent(ShowStateId);
		}

		private void SubscribeTooltipRequests()
		{
			// The timer is stopped before HideAllTooltips is attached, so it cannot elapse until
			// ShowTooltip starts it.
			_tooltipTimer.Stop();
			_tooltipTimer.Elapsed += HideAllTooltips;
			// _tooltips holds every widget under _silverlion whose id matches TooltipIdPattern;
			// the loop uses the first three, so the pattern must match at least three widgets.
			_tooltips = _silverlion.GetAllChildByPattern<WidgetNode>(TooltipIdPattern);
			for(var index = 0; index < 3; index++)
				_tooltips[index].TouchEvent += OnWidgetTouch;
		}

		private void HideAllTooltips()
		{
			// Posting the default event to every tooltip and stopping the timer lets this method
			// serve both as the timeout handler and as the reset that ShowTooltip calls.
			_tooltips.Each(x => x.PostStateMachineEvent(DefaultStateId));
			_tooltipTimer.Stop();
		}

		private void OnWidgetTouch(WidgetNode node, Monosyne.Events.AbstractTouchEvent abstractTouchEvent)
		{
			// Only touches of the TouchEvent type count, and only when the id's last character is
			// a digit: an id ending in "2" requests item 2, while an id ending in a letter is
			// ignored. The id must not be empty, or Substring throws.
			if(abstractTouchEvent is Monosyne.Events.TouchEvent touchEvent &&
				int.TryParse(node.Id.Substring(node.Id.Length - 1, 1), out var itemId))
			{
				OnTooltipShowRequested.Invoke(itemId);
			}
		}


		private void UnsubscribeTooltipRequests()
		{
			// Detaches the touch handler from the same three tooltips that
			// SubscribeTooltipRequests attached it to, and detaches the timer's hide handler along
			// with them.
			for(var index = 0; index < 3; index++)
			{
				_tooltips[index].TouchEvent -= OnWidgetTouch;
				_tooltipTimer.Elapsed -= HideAllTooltips;
			}
		}
	}
}
