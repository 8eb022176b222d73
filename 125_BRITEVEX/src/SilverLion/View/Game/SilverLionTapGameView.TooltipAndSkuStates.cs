/*
 * Gives presenters one named method for each visual state of each animated widget on the tap-game
 * popup, so callers switch states without handling event strings. Every method here takes no
 * arguments, returns nothing and makes a single PostStateMachineEvent call on one widget field,
 * passing either a shared state-id constant or a string literal. No method reads the widget's
 * current state or checks call order, so any sequencing, such as showing before hiding, is up to
 * the caller. Widgets that accept the same event names, such as the four star rows or the four
 * Part slots, get matching method sets so callers can drive them the same way.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Base;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Zones;
using Monosyne.Utils;
using SF.Common.UI;
using SM.Long;
using BRITEVEX.Presenters;
using BRITEVEX.Segmentation.MachineUtils.Machines;
using BRITEVEX.SilverLion.Machine.Reward;
using BRITEVEX.SilverLion.View.Game;
using BRITEVEX.SilverLion.View.Reward;
using BRITEVEX.SilverLion.View.Roar;
using BRITEVEX.SilverLion.View.Tips;
using BRITEVEX.SilverLion.View.Tooltip;

namespace BRITEVEX.SilverLion.View.Game
{
	public partial class SilverLionTapGameView : PopupV3<Monosyne.Unit>, ISilverLionTapsGameView, BRITEVEX.Presenters.Presenter.IPresenterView,
								 		 ISilverLionTapsRewardView, ISilverLionViewNotifier, ISilverLionTapsGameTransitionView, ISilverLionTapGameRoarView,
										 BRITEVEX.SilverLion.View.Tooltip.ISilverLionTapGameTooltipView
	{
		//Sound__money
		public void Sound_money_Off()
		{

			// The "off" and "on" literals must match the event names in the money-sound widget's
			// state machine exactly; a mistyped literal still compiles, so renaming an event there
			// means editing this string by hand.
			this._sound_money.PostStateMachineEvent("off");
		}

		public void Sound_money_On()
		{

			this._sound_money.PostStateMachineEvent("on");
		}
		
		//Badge
		public void Badge_Default()
		{
			// DefaultStateId is the same constant posted by every other Default method in this
			// file, so changing its value changes all of them at once.
			this._badge.PostStateMachineEvent(DefaultStateId);
		}

		public void Badge_ShowInnerCircle()
		{
			// The badge has a show, static and hide event for each of two overlays, inner circle
			// and extra time; nothing here stops a caller from posting extra-time events while
			// inner-circle ones are active, so keeping them apart is the caller's job.
			this._badge.PostStateMachineEvent("showInnerCircle");
		}

		public void Badge_StaticInnerCircle()
		{
			this._badge.PostStateMachineEvent("staticInnerCircle");
		}

		public void Badge_HideInnerCircle()
		{
			this._badge.PostStateMachineEvent("hideInnerCircle");
		}

		public void Badge_ShowExtraTime()
		{
			this._badge.PostStateMachineEvent("showExtraTime");
		}

		public void Badge_StaticExtraTime()
		{
			this._badge.PostStateMachineEvent("staticExtraTime");
		}

		public void Badge_HideExtraTime()
		{
			this._badge.PostStateMachineEvent("hideExtraTime");
		}

		//Shadow
		public void Shadow_Default()
		{
			this._shadow.PostStateMachineEvent(DefaultStateId);
		}

		public void Shadow_Anim()
		{
			// Shadow mixes shared constants for default and hide with the literal "anim", the same
			// literal that the Jp_lightning and Txt_progress_saved Anim methods post to their own
			// widgets.
			this._shadow.PostStateMachineEvent("anim");
		}

		public void Shadow_Hide()
		{
			this._shadow.PostStateMachineEvent(HideStateId);
		}

		//Timer
		public void Timer_Default()
		{
			this._timer.PostStateMachineEvent(DefaultStateId);
		}

		public void Timer_Show()
		{
			// Only Default and Show events are offered for the timer here.
			this._timer.PostStateMachineEvent(ShowStateId);
		}

		//Tooltip0
		public void Tooltip0_Default()
		{
			// The three numbered tooltips each take only the shared Default and Show constants,
			// and each method targets its own field, so showing tooltip0 leaves tooltip1 and
			// tooltip2 in whatever state they were in.
			this._tooltip0.PostStateMachineEvent(DefaultStateId);
		}

		public void Tooltip0_Show()
		{
			this._tooltip0.PostStateMachineEvent(ShowStateId);
		}

		//Tooltip1
		public void Tooltip1_Default()
		{
			this._tooltip1.PostStateMachineEvent(DefaultStateId);
		}

		public void Tooltip1_Show()
		{
			this._tooltip1.PostStateMachineEvent(ShowStateId);
		}

		//Tooltip2
		public void Tooltip2_Default()
		{
			this._tooltip2.PostStateMachineEvent(DefaultStateId);
		}

		public void Tooltip2_Show()
		{
			this._tooltip2.PostStateMachineEvent(ShowStateId);
		}

		//PromoTooltip
		public void PromoTooltip_Default()
		{
			this._promoTooltip.PostStateMachineEvent(DefaultStateId);
		}

		public void PromoTooltip_Show()
		{
			this._promoTooltip.PostStateMachineEvent(ShowStateId);
		}

		public void PromoTooltip_Hide()
		{
			// Unlike the numbered tooltips, the promo tooltip also takes the shared HideStateId
			// event.
			this._promoTooltip.PostStateMachineEvent(HideStateId);
		}

		//Jp_lightning
		public void Jp_lightning_Default()
		{
			this._jp_lightning.PostStateMachineEvent(DefaultStateId);
		}

		public void Jp_lightning_Anim()
		{
			this._jp_lightning.PostStateMachineEvent("anim");
		}

		//Txt_popups
		public void Txt_popups_Default()
		{
			this._txt_popups.PostStateMachineEvent(DefaultStateId);
		}

		public void Txt_popups_Congratulations()
		{
			// The four text-popup events go to one widget, so posting "min" after
			// "congratulations" moves that same widget to a new state.
			this._txt_popups.PostStateMachineEvent("congratulations");
		}

		public void Txt_popups_Min()
		{
			this._txt_popups.PostStateMachineEvent("min");
		}

		public void Txt_popups_Max()
		{
			this._txt_popups.PostStateMachineEvent("max");
		}

		//SKU_revard_right
		public void SKU_revard_right_Default()
		{
			this._sKU_revard_right.PostStateMachineEvent(DefaultStateId);
		}

		public void SKU_revard_right_WinAnim()
		{
			// JpSkuItemWinStateId is shared by the WinAnim methods of the right, left and center
			// SKU slots and of Item_2SKU_anim, so one constant drives all four win animations.
			this._sKU_revard_right.PostStateMachineEvent(JpSkuItemWinStateId);
		}

		//SKU_revard_rightstar
		public void SKU_revard_rightstar_Default()
		{
			this._sKU_revard_rightstar.PostStateMachineEvent(DefaultStateId);
		}

		public void SKU_revard_rightstar_Star1()
		{
			// The star widgets for right, left, center and Item_2SKU_anim all accept star_1 to
			// star_5 plus game_mania; calling Star3 on two rows posts the same "star_3" event to
			// two separate widgets, whose states then stay independent.
			this._sKU_revard_rightstar.PostStateMachineEvent("star_1");
		}

		public void SKU_revard_rightstar_Star2()
		{
			this._sKU_revard_rightstar.PostStateMachineEvent("star_2");
		}

		public void SKU_revard_rightstar_Star3()
		{
			this._sKU_revard_rightstar.PostStateMachineEvent("star_3");
		}

		public void SKU_revard_rightstar_Star4()
		{
			this._sKU_revard_rightstar.PostStateMachineEvent("star_4");
		}

		public void SKU_revard_rightstar_Star5()
		{
			this._sKU_revard_rightstar.PostStateMachineEvent("star_5");
		}

		public void SKU_revard_rightstar_GameMania()
		{
			this._sKU_revard_rightstar.PostStateMachineEvent("game_mania");
		}

		//SKU_revard_left
		public void SKU_revard_left_Default()
		{
			this._sKU_revard_left.PostStateMachineEvent(DefaultStateId);
		}

		public void SKU_revard_left_WinAnim()
		{
			this._sKU_revard_left.PostStateMachineEvent(JpSkuItemWinStateId);
		}

		//SKU_revard_leftstar
		public void SKU_revard_leftstar_Default()
		{
			this._sKU_revard_leftstar.PostStateMachineEvent(DefaultStateId);
		}

		public void SKU_revard_leftstar_Star1()
		{
			this._sKU_revard_leftstar.PostStateMachineEvent("star_1");
		}

		public void SKU_revard_leftstar_Star2()
		{
			this._sKU_revard_leftstar.PostStateMachineEvent("star_2");
		}

		public void SKU_revard_leftstar_Star3()
		{
			this._sKU_revard_leftstar.PostStateMachineEvent("star_3");
		}

		public void SKU_revard_leftstar_Star4()
		{
			this._sKU_revard_leftstar.PostStateMachineEvent("star_4");
		}

		public void SKU_revard_leftstar_Star5()
		{
			this._sKU_revard_leftstar.PostStateMachineEvent("star_5");
		}

		public void SKU_revard_leftstar_GameMania()
		{
			this._sKU_revard_leftstar.PostStateMachineEvent("game_mania");
		}

		//SKU_revard_center
		public void SKU_revard_center_Default()
		{
			this._sKU_revard_center.PostStateMachineEvent(DefaultStateId);
		}

		public void SKU_revard_center_WinAnim()
		{
			this._sKU_revard_center.PostStateMachineEvent(JpSkuItemWinStateId);
		}

		//SKU_revard_centerstar
		public void SKU_revard_centerstar_Default()
		{
			this._sKU_revard_centerstar.PostStateMachineEvent(DefaultStateId);
		}

		public void SKU_revard_centerstar_Star1()
		{
			this._sKU_revard_centerstar.PostStateMachineEvent("star_1");
		}

		public void SKU_revard_centerstar_Star2()
		{
			this._sKU_revard_centerstar.PostStateMachineEvent("star_2");
		}

		public void SKU_revard_centerstar_Star3()
		{
			this._sKU_revard_centerstar.PostStateMachineEvent("star_3");
		}

		public void SKU_revard_centerstar_Star4()
		{
			this._sKU_revard_centerstar.PostStateMachineEvent("star_4");
		}

		public void SKU_revard_centerstar_Star5()
		{
			this._sKU_revard_centerstar.PostStateMachineEvent("star_5");
		}

		public void SKU_revard_centerstar_GameMania()
		{
			this._sKU_revard_centerstar.PostStateMachineEvent("game_mania");
		}

		//CollectBtn
		public void CollectBtn_Up()
		{
			// The collect button takes only the "up" event here; the close button posts the same
			// literal in CloseBtn_Up.
			this._collectBtn.PostStateMachineEvent("up");
		}

		//Txt_progress_saved
		public void Txt_progress_saved_Default()
		{
			this._txt_progress_saved.PostStateMachineEvent(DefaultStateId);
		}

		public void Txt_progress_saved_Anim()
		{
			this._txt_progress_saved.PostStateMachineEvent("anim");
		}

		public void Txt_progress_saved_InnerCircle()
		{
			// The six progress-saved variants each post a distinct literal to one widget, and
			// "broken_tiles_inner_circle" is its own event rather than two posts, so the caller
			// picks exactly one variant for each message.
			this._txt_progress_saved.PostStateMachineEvent("inner_circle");
		}

		public void Txt_progress_saved_BrokenTilesInnerCircle()
		{
			this._txt_progress_saved.PostStateMachineEvent("broken_tiles_inner_circle");
		}

		public void Txt_progress_saved_ExtraSeconds()
		{
			this._txt_progress_saved.PostStateMachineEvent("extra_seconds");
		}

		public void Txt_progress_saved_BrokenTiles()
		{
			this._txt_progress_saved.PostStateMachineEvent("broken_tiles");
		}

		public void Txt_progress_saved_ExtraSecondWithoutBrokenTiles()
		{
			this._txt_progress_saved.PostStateMachineEvent("extra_second_without_broken_tiles");
		}

		//BuyBtn_animation
		public void BuyBtn_animation_Default()
		{
			this._buyBtn_animation.PostStateMachineEvent(DefaultStateId);
		}

		public void BuyBtn_animation_Show()
		{
			// This drives _buyBtn_animation, a field separate from _buyBtn, so the buy button's
			// up_default or up_benefits state is not changed by these calls.
			this._buyBtn_animation.PostStateMachineEvent(ShowStateId);
		}

		//CloseBtn
		public void CloseBtn_NoSoundHover()
		{
			// The hover events differ only in the "noSound" or "yesSound" prefix; which one to
			// post is chosen by the caller.
			this._closeBtn.PostStateMachineEvent("noSoundHover");
		}

		public void CloseBtn_YesSoundHover()
		{
			this._closeBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void CloseBtn_Up()
		{
			this._closeBtn.PostStateMachineEvent("up");
		}

		/// <summary>
		/// Hiding the close button uses the shared HideStateId constant, while its other three
		/// events are literals.
		/// </summary>
		public void CloseBtn_Hide()
		{
			this._closeBtn.PostStateMachineEvent(HideStateId);
		}

		//TransitionTimer
		public void TransitionTimer_Default()
		{
			this._transitionTimer.PostStateMachineEvent(DefaultStateId);
		}

		public void TransitionTimer_Start()
		{
			// "start" is the only non-default event offered for the transition timer.
			this._transitionTimer.PostStateMachineEvent("start");
		}

		//Item_2tile_0
		public void Item_2tile_0_StaticPremium()
		{
			// Item_2tile_0 takes the same "staticPremium" and "winPremium" literals that the Part
			// slots below post.
			this._item_2tile_0.PostStateMachineEvent("staticPremium");
		}

		public void Item_2tile_0_WinPremium()
		{
			this._item_2tile_0.PostStateMachineEvent("winPremium");
		}

		//Basket
		public void Basket_Coins()
		{
			// The basket switches between a coins-only event and a combined coins-and-gems event
			// on the same widget.
			this._basket.PostStateMachineEvent("coins");
		}

		public void Basket_CoinsGems()
		{
			this._basket.PostStateMachineEvent("coinsGems");
		}

		//BuyBtn
		public void BuyBtn_UpDefault()
		{
			// The buy-button events use underscore names, unlike the camelCase literals elsewhere
			// in this file, and must be typed exactly as the widget defines them.
			this._buyBtn.PostStateMachineEvent("up_default");
		}

		public void BuyBtn_UpBenefits()
		{
			this._buyBtn.PostStateMachineEvent("up_benefits");
		}

		//Item_2SKU_anim
		public void Item_2SKU_anim_Default()
		{
			this._item_2SKU_anim.PostStateMachineEvent(DefaultStateId);
		}

		public void Item_2SKU_anim_WinAnim()
		{
			this._item_2SKU_anim.PostStateMachineEvent(JpSkuItemWinStateId);
		}

		public void Item_2SKU_anim_AnimJp()
		{
			// Besides the shared default and win events, Item_2SKU_anim takes three literals of
			// its own: "animJp", "skuTransition" and "skuIdleAnim".
			this._item_2SKU_anim.PostStateMachineEvent("animJp");
		}
		
		public void Item_2SKU_anim_SkuTransition()
		{
			this._item_2SKU_anim.PostStateMachineEvent("skuTransition");
		}
		
		public void Item_2SKU_anim_SkuIdleAnim()
		{
			this._item_2SKU_anim.PostStateMachineEvent("skuIdleAnim");
		}

		//Item_2SKU_animstar
		public void Item_2SKU_animstar_Default()
		{
			this._item_2SKU_animstar.PostStateMachineEvent(DefaultStateId);
		}

		public void Item_2SKU_animstar_Star1()
		{
			this._item_2SKU_animstar.PostStateMachineEvent("star_1");
		}

		public void Item_2SKU_animstar_Star2()
		{
			this._item_2SKU_animstar.PostStateMachineEvent("star_2");
		}

		public void Item_2SKU_animstar_Star3()
		{
			this._item_2SKU_animstar.PostStateMachineEvent("star_3");
		}

		public void Item_2SKU_animstar_Star4()
		{
			this._item_2SKU_animstar.PostStateMachineEvent("star_4");
		}

		public void Item_2SKU_animstar_Star5()
		{
			this._item_2SKU_animstar.PostStateMachineEvent("star_5");
		}

		public void Item_2SKU_animstar_GameMania()
		{
			this._item_2SKU_animstar.PostStateMachineEvent("game_mania");
		}

		//Part_4
		public void Part_4_Hide()
		{
			// Each Part slot gets the same five events: shared Hide, Static and Win constants plus
			// the two premium literals, so changing one slot's event set without the others breaks
			// that match.
			this._part_4.PostStateMachineEvent(HideStateId);
		}

		public void Part_4_Static()
		{
			this._part_4.PostStateMachineEvent(StaticStateId);
		}

		public void Part_4_Win()
		{
			this._part_4.PostStateMachineEvent(WinStateId);
		}

		public void Part_4_StaticPremium()
		{
			this._part_4.PostStateMachineEvent("staticPremium");
		}

		public void Part_4_WinPremium()
		{
			this._part_4.PostStateMachineEvent("winPremium");
		}

		//Part_6
		public void Part_6_Hide()
		{
			// Same five events as Part_4, posted to _part_6.
			this._part_6.PostStateMachineEvent(HideStateId);
		}

		public void Part_6_Static()
		{
			this._part_6.PostStateMachineEvent(StaticStateId);
		}

		public void Part_6_Win()
		{
			this._part_6.PostStateMachineEvent(WinStateId);
		}

		public void Part_6_StaticPremium()
		{
			this._part_6.PostStateMachineEvent("staticPremium");
		}

		public void Part_6_WinPremium()
		{
			this._part_6.PostStateMachineEvent("winPremium");
		}

		//Part_7
		public void Part_7_Hide()
		{
			// Same five events as Part_4, posted to _part_7.
			this._part_7.PostStateMachineEvent(HideStateId);
		}

		public void Part_7_Static()
		{
			this._part_7.PostStateMachineEvent(StaticStateId);
		}

		public void Part_7_Win()
		{
			this._part_7.PostStateMachineEvent(WinStateId);
		}

		public void Part_7_StaticPremium()
		{
			this._part_7.PostStateMachineEvent("staticPremium");
		}

		public void Part_7_WinPremium()
		{
			this._part_7.PostStateMachineEvent("winPremium");
		}

		//Part_5
		public void Part_5_Hide()
		{
			// Same five events as Part_4, posted to _part_5.
			this._part_5.PostStateMachineEvent(HideStateId);
		}

		public void Part_5_Static()
		{
			this._part_5.PostStateMachineEvent(StaticStateId);
		}

		public void Part_5_Win()
		{
			this._part_5.PostStateMachineEvent(WinStateId);
		}

		public void Part_5_StaticPremium()
		{
			this._part_5.PostStateMachineEvent("staticPremium");
		}

		public void Part_5_WinPremium()
		{
			this._part_5.PostStateMachineEvent("winPremium");
		}
	}
	
}
