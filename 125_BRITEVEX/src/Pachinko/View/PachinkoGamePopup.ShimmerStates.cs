// ReSharper disable once CheckNamespace
namespace BRITEVEX.Pachinko.View {
	using Contracts;
	using JetBrains.Annotations;
	using Monosyne;
	using Monosyne.Ext;
	using Monosyne.Scene.V3;
	using Newtonsoft.Json.Linq;
	using Presenter.Interface;
	using SF.Common.UI;
	using ContentSystem.Scenes;

	/// <summary>Represents a pachinko game view.</summary>
	public partial class PachinkoGamePopup : PopupV3<Unit>, IPachinkoGameSocketView, BRITEVEX.Presenters.Presenter.IPresenterView, IPachinkoBallIndicationView, IPachinkoHitBallIndicationView, IPachinkoGameBucketsView, IPachinkoGameRewardView, IPachinkoPinsView, IPachinkoGameTutorialContainerView, IPachinkoGameView, IPachinkoSideBoardView {
		/// <summary>
		/// Gives the popup one public method per animation event for its numbered shimmer,
		/// shimmer-color and basket scene elements, and each method posts one fixed event name to
		/// that element's state machine and does nothing else. Shimmers 1 to 10 take default, alpha
		/// and empty events, and shimmers 2 to 10 also take a show event. Color elements 2 to 10
		/// take the five bucket color events. Baskets 4 down to 0 take up and down events, and
		/// baskets 1 to 4 also drive view, color button, number and win sound children. No state is
		/// kept here and no call order is enforced, so the caller picks the sequence, and shared
		/// constants such as ShimmerAlphaState and BucketBlue supply many of the event names.
		/// </summary>
		public void Shimmer_1_DefaultShimmer() {
			_shimmer_1.PostStateMachineEvent("defaultShimmer");
		}
		/// <summary>
		/// Posts the shared ShimmerAlphaState constant rather than a literal, so changing that
		/// constant's value changes the alpha event for shimmers 1 through 10 at once.
		/// </summary>
		public void Shimmer_1_AlphaShimmer() {
			_shimmer_1.PostStateMachineEvent(ShimmerAlphaState);
		}
		/// <summary>
		/// ShimmerEmptyState is the same constant that every shimmer's empty method posts, so all
		/// ten shimmers must accept the same empty event name in their state machines.
		/// </summary>
		public void Shimmer_1_EmptyShimmer() {
			_shimmer_1.PostStateMachineEvent(ShimmerEmptyState);
		}
		/// <summary>
		/// Color element 2 shares its number with shimmer 2, and each of its five methods posts one
		/// shared Bucket constant; the popup keeps no record of which color was last posted, so a
		/// caller that needs the current color must track it itself.
		/// </summary>
		public void ShimmerColor_2_Blue() {
			_shimmerColor_2.PostStateMachineEvent(BucketBlue);
		}
		/// <summary>
		/// BucketSilver is the same constant that every color element posts for silver.
		/// </summary>
		public void ShimmerColor_2_Silver() {
			_shimmerColor_2.PostStateMachineEvent(BucketSilver);
		}
		/// <summary>
		/// BucketGolden is shared in the same way, so one edit to it reaches color elements 2
		/// through 10.
		/// </summary>
		public void ShimmerColor_2_Golden() {
			_shimmerColor_2.PostStateMachineEvent(BucketGolden);
		}
		/// <summary>
		/// Posts BucketRed; the call neither clears nor checks an earlier color event, and any
		/// change of look is left to the element's state machine.
		/// </summary>
		public void ShimmerColor_2_Red() {
			_shimmerColor_2.PostStateMachineEvent(BucketRed);
		}
		/// <summary>
		/// BucketGreen completes the five colors that each color element from 2 to 10 is offered
		/// here.
		/// </summary>
		public void ShimmerColor_2_Green() {
			_shimmerColor_2.PostStateMachineEvent(BucketGreen);
		}
		/// <summary>
		/// showShimmer is passed as a literal string, unlike the alpha and empty events, so
		/// renaming that event in the scene's state machine means editing this text and the same
		/// text in the show method of every shimmer from 2 to 10.
		/// </summary>
		public void Shimmer_2_ShowShimmer() {
			_shimmer_2.PostStateMachineEvent("showShimmer");
		}
		/// <summary>
		/// defaultShimmer is also a literal, the same text that Shimmer_1_DefaultShimmer posts, and
		/// it must be kept in step with each shimmer's state machine.
		/// </summary>
		public void Shimmer_2_DefaultShimmer() {
			_shimmer_2.PostStateMachineEvent("defaultShimmer");
		}
		public void Shimmer_2_AlphaShimmer() {
			_shimmer_2.PostStateMachineEvent(ShimmerAlphaState);
		}
		public void Shimmer_2_EmptyShimmer() {
			_shimmer_2.PostStateMachineEvent(ShimmerEmptyState);
		}
		/// <summary>
		/// Color element 3 follows the same pattern as element 2, and each method posts one Bucket
		/// constant with no checks.
		/// </summary>
		public void ShimmerColor_3_Blue() {
			_shimmerColor_3.PostStateMachineEvent(BucketBlue);
		}
		public void ShimmerColor_3_Silver() {
			_shimmerColor_3.PostStateMachineEvent(BucketSilver);
		}
		public void ShimmerColor_3_Golden() {
			_shimmerColor_3.PostStateMachineEvent(BucketGolden);
		}
		public void ShimmerColor_3_Red() {
			_shimmerColor_3.PostStateMachineEvent(BucketRed);
		}
		public void ShimmerColor_3_Green() {
			_shimmerColor_3.PostStateMachineEvent(BucketGreen);
		}
		/// <summary>
		/// Show event for shimmer 3, written as the same literal as for the other shimmers.
		/// </summary>
		public void Shimmer_3_ShowShimmer() {
			_shimmer_3.PostStateMachineEvent("showShimmer");
		}
		public void Shimmer_3_DefaultShimmer() {
			_shimmer_3.PostStateMachineEvent("defaultShimmer");
		}
		public void Shimmer_3_AlphaShimmer() {
			_shimmer_3.PostStateMachineEvent(ShimmerAlphaState);
		}
		public void Shimmer_3_EmptyShimmer() {
			_shimmer_3.PostStateMachineEvent(ShimmerEmptyState);
		}
		/// <summary>
		/// Color element 4 offers the same five shared color events; they can be posted in any
		/// order, since nothing here checks the element's current state.
		/// </summary>
		public void ShimmerColor_4_Blue() {
			_shimmerColor_4.PostStateMachineEvent(BucketBlue);
		}
		public void ShimmerColor_4_Silver() {
			_shimmerColor_4.PostStateMachineEvent(BucketSilver);
		}
		public void ShimmerColor_4_Golden() {
			_shimmerColor_4.PostStateMachineEvent(BucketGolden);
		}
		public void ShimmerColor_4_Red() {
			_shimmerColor_4.PostStateMachineEvent(BucketRed);
		}
		public void ShimmerColor_4_Green() {
			_shimmerColor_4.PostStateMachineEvent(BucketGreen);
		}
		/// <summary>
		/// Shimmer 4's show, default, alpha and empty methods mirror those of shimmers 2 and 3
		/// exactly.
		/// </summary>
		public void Shimmer_4_ShowShimmer() {
			_shimmer_4.PostStateMachineEvent("showShimmer");
		}
		public void Shimmer_4_DefaultShimmer() {
			_shimmer_4.PostStateMachineEvent("defaultShimmer");
		}
		public void Shimmer_4_AlphaShimmer() {
			_shimmer_4.PostStateMachineEvent(ShimmerAlphaState);
		}
		public void Shimmer_4_EmptyShimmer() {
			_shimmer_4.PostStateMachineEvent(ShimmerEmptyState);
		}
		/// <summary>
		/// Color element 5 posts the same Bucket constants as the lower-numbered elements.
		/// </summary>
		public void ShimmerColor_5_Blue() {
			_shimmerColor_5.PostStateMachineEvent(BucketBlue);
		}
		public void ShimmerColor_5_Silver() {
			_shimmerColor_5.PostStateMachineEvent(BucketSilver);
		}
		public void ShimmerColor_5_Golden() {
			_shimmerColor_5.PostStateMachineEvent(BucketGolden);
		}
		public void ShimmerColor_5_Red() {
			_shimmerColor_5.PostStateMachineEvent(BucketRed);
		}
		public void ShimmerColor_5_Green() {
			_shimmerColor_5.PostStateMachineEvent(BucketGreen);
		}
		/// <summary>
		/// Literal showShimmer event for shimmer 5.
		/// </summary>
		public void Shimmer_5_ShowShimmer() {
			_shimmer_5.PostStateMachineEvent("showShimmer");
		}
		public void Shimmer_5_DefaultShimmer() {
			_shimmer_5.PostStateMachineEvent("defaultShimmer");
		}
		public void Shimmer_5_AlphaShimmer() {
			_shimmer_5.PostStateMachineEvent(ShimmerAlphaState);
		}
		public void Shimmer_5_EmptyShimmer() {
			_shimmer_5.PostStateMachineEvent(ShimmerEmptyState);
		}
		/// <summary>
		/// Color element 6, same five shared color events.
		/// </summary>
		public void ShimmerColor_6_Blue() {
			_shimmerColor_6.PostStateMachineEvent(BucketBlue);
		}
		public void ShimmerColor_6_Silver() {
			_shimmerColor_6.PostStateMachineEvent(BucketSilver);
		}
		public void ShimmerColor_6_Golden() {
			_shimmerColor_6.PostStateMachineEvent(BucketGolden);
		}
		public void ShimmerColor_6_Red() {
			_shimmerColor_6.PostStateMachineEvent(BucketRed);
		}
		public void ShimmerColor_6_Green() {
			_shimmerColor_6.PostStateMachineEvent(BucketGreen);
		}
		/// <summary>
		/// Shimmer 6 uses the same literal show and default events and the same shared alpha and
		/// empty constants.
		/// </summary>
		public void Shimmer_6_ShowShimmer() {
			_shimmer_6.PostStateMachineEvent("showShimmer");
		}
		public void Shimmer_6_DefaultShimmer() {
			_shimmer_6.PostStateMachineEvent("defaultShimmer");
		}
		public void Shimmer_6_AlphaShimmer() {
			_shimmer_6.PostStateMachineEvent(ShimmerAlphaState);
		}
		public void Shimmer_6_EmptyShimmer() {
			_shimmer_6.PostStateMachineEvent(ShimmerEmptyState);
		}
		/// <summary>
		/// Color element 7, same five color events.
		/// </summary>
		public void ShimmerColor_7_Blue() {
			_shimmerColor_7.PostStateMachineEvent(BucketBlue);
		}
		public void ShimmerColor_7_Silver() {
			_shimmerColor_7.PostStateMachineEvent(BucketSilver);
		}
		public void ShimmerColor_7_Golden() {
			_shimmerColor_7.PostStateMachineEvent(BucketGolden);
		}
		public void ShimmerColor_7_Red() {
			_shimmerColor_7.PostStateMachineEvent(BucketRed);
		}
		public void ShimmerColor_7_Green() {
			_shimmerColor_7.PostStateMachineEvent(BucketGreen);
		}
		/// <summary>
		/// Shimmer 7's show method, matching the pattern of the other shimmers.
		/// </summary>
		public void Shimmer_7_ShowShimmer() {
			_shimmer_7.PostStateMachineEvent("showShimmer");
		}
		public void Shimmer_7_DefaultShimmer() {
			_shimmer_7.PostStateMachineEvent("defaultShimmer");
		}
		public void Shimmer_7_AlphaShimmer() {
			_shimmer_7.PostStateMachineEvent(ShimmerAlphaState);
		}
		public void Shimmer_7_EmptyShimmer() {
			_shimmer_7.PostStateMachineEvent(ShimmerEmptyState);
		}
		/// <summary>
		/// Color element 8 keeps the shared Bucket constants.
		/// </summary>
		public void ShimmerColor_8_Blue() {
			_shimmerColor_8.PostStateMachineEvent(BucketBlue);
		}
		public void ShimmerColor_8_Silver() {
			_shimmerColor_8.PostStateMachineEvent(BucketSilver);
		}
		public void ShimmerColor_8_Golden() {
			_shimmerColor_8.PostStateMachineEvent(BucketGolden);
		}
		public void ShimmerColor_8_Red() {
			_shimmerColor_8.PostStateMachineEvent(BucketRed);
		}
		public void ShimmerColor_8_Green() {
			_shimmerColor_8.PostStateMachineEvent(BucketGreen);
		}
		/// <summary>
		/// Shimmer 8's literal show event.
		/// </summary>
		public void Shimmer_8_ShowShimmer() {
			_shimmer_8.PostStateMachineEvent("showShimmer");
		}
		public void Shimmer_8_DefaultShimmer() {
			_shimmer_8.PostStateMachineEvent("defaultShimmer");
		}
		public void Shimmer_8_AlphaShimmer() {
			_shimmer_8.PostStateMachineEvent(ShimmerAlphaState);
		}
		public void Shimmer_8_EmptyShimmer() {
			_shimmer_8.PostStateMachineEvent(ShimmerEmptyState);
		}
		/// <summary>
		/// Color element 9 posts the same Bucket constants, so its state machine must define all
		/// five color event names.
		/// </summary>
		public void ShimmerColor_9_Blue() {
			_shimmerColor_9.PostStateMachineEvent(BucketBlue);
		}
		public void ShimmerColor_9_Silver() {
			_shimmerColor_9.PostStateMachineEvent(BucketSilver);
		}
		public void ShimmerColor_9_Golden() {
			_shimmerColor_9.PostStateMachineEvent(BucketGolden);
		}
		public void ShimmerColor_9_Red() {
			_shimmerColor_9.PostStateMachineEvent(BucketRed);
		}
		public void ShimmerColor_9_Green() {
			_shimmerColor_9.PostStateMachineEvent(BucketGreen);
		}
		/// <summary>
		/// Shimmer 9's show event.
		/// </summary>
		public void Shimmer_9_ShowShimmer() {
			_shimmer_9.PostStateMachineEvent("showShimmer");
		}
		public void Shimmer_9_DefaultShimmer() {
			_shimmer_9.PostStateMachineEvent("defaultShimmer");
		}
		public void Shimmer_9_AlphaShimmer() {
			_shimmer_9.PostStateMachineEvent(ShimmerAlphaState);
		}
		public void Shimmer_9_EmptyShimmer() {
			_shimmer_9.PostStateMachineEvent(ShimmerEmptyState);
		}
		/// <summary>
		/// Color element 10 is the highest-numbered color element, with the same five events as
		/// elements 2 to 9.
		/// </summary>
		public void ShimmerColor_10_Blue() {
			_shimmerColor_10.PostStateMachineEvent(BucketBlue);
		}
		public void ShimmerColor_10_Silver() {
			_shimmerColor_10.PostStateMachineEvent(BucketSilver);
		}
		public void ShimmerColor_10_Golden() {
			_shimmerColor_10.PostStateMachineEvent(BucketGolden);
		}
		public void ShimmerColor_10_Red() {
			_shimmerColor_10.PostStateMachineEvent(BucketRed);
		}
		public void ShimmerColor_10_Green() {
			_shimmerColor_10.PostStateMachineEvent(BucketGreen);
		}
		/// <summary>
		/// Shimmer 10 is the highest-numbered shimmer and takes the same four events as shimmers 2
		/// to 9.
		/// </summary>
		public void Shimmer_10_ShowShimmer() {
			_shimmer_10.PostStateMachineEvent("showShimmer");
		}
		public void Shimmer_10_DefaultShimmer() {
			_shimmer_10.PostStateMachineEvent("defaultShimmer");
		}
		public void Shimmer_10_AlphaShimmer() {
			_shimmer_10.PostStateMachineEvent(ShimmerAlphaState);
		}
		/// <summary>
		/// Empty event for shimmer 10, posted through the shared ShimmerEmptyState constant like
		/// every other shimmer's.
		/// </summary>
		public void Shimmer_10_EmptyShimmer() {
			_shimmer_10.PostStateMachineEvent(ShimmerEmptyState);
		}
		/// <summary>
		/// Basket 4's top-level element takes a literal upBasket event, while its two down methods
		/// post shared constants.
		/// </summary>
		public void Basket_4_UpBasket() {
			_basket_4.PostStateMachineEvent("upBasket");
		}
		/// <summary>
		/// Posts the shared DownBasketState constant; every basket from 0 to 4 posts this same
		/// value for its color-down event.
		/// </summary>
		public void Basket_4_DownColorBasket() {
			_basket_4.PostStateMachineEvent(DownBasketState);
		}
		/// <summary>
		/// Posts DownJackpotBasketState, which is the event every basket from 0 to 4 receives when
		/// its default-down method is called.
		/// </summary>
		public void Basket_4_DownDefaultBasket() {
			_basket_4.PostStateMachineEvent(DownJackpotBasketState);
		}
		/// <summary>
		/// The basketView child is switched between a regular look, posted as the literal
		/// regularBasket, and two deluxe looks posted through socket constants.
		/// </summary>
		public void Basket_4basketView_RegularBasket() {
			_basket_4basketView.PostStateMachineEvent("regularBasket");
		}
		/// <summary>
		/// DeluxeBasket maps to DeluxeClassicSocketState, the same constant each basket's view
		/// posts for this look.
		/// </summary>
		public void Basket_4basketView_DeluxeBasket() {
			_basket_4basketView.PostStateMachineEvent(DeluxeClassicSocketState);
		}
		/// <summary>
		/// The V2 variant maps to DeluxeHeatSocketState, a different shared constant from the one
		/// DeluxeBasket posts.
		/// </summary>
		public void Basket_4basketView_DeluxeBasketV2() {
			_basket_4basketView.PostStateMachineEvent(DeluxeHeatSocketState);
		}
		/// <summary>
		/// The color button child has a literal emptyColor event plus separate show and hide events
		/// for green and red, each given by a shared constant.
		/// </summary>
		public void Basket_4basketViewcolorBasketBtn_EmptyColor() {
			_basket_4basketViewcolorBasketBtn.PostStateMachineEvent("emptyColor");
		}
		/// <summary>
		/// Show and hide are separate events, so showing green posts nothing for red; if both
		/// colors must not appear together, the caller has to post the hide event for the other
		/// color.
		/// </summary>
		public void Basket_4basketViewcolorBasketBtn_ShowGreenColor() {
			_basket_4basketViewcolorBasketBtn.PostStateMachineEvent(ShowGreenBasketState);
		}
		public void Basket_4basketViewcolorBasketBtn_HideGreenColor() {
			_basket_4basketViewcolorBasketBtn.PostStateMachineEvent(HideGreenBasketState);
		}
		public void Basket_4basketViewcolorBasketBtn_ShowRedColor() {
			_basket_4basketViewcolorBasketBtn.PostStateMachineEvent(ShowRedBasketState);
		}
		/// <summary>
		/// Posts HideRedBasketState, the counterpart of ShowRedBasketState.
		/// </summary>
		public void Basket_4basketViewcolorBasketBtn_HideRedColor() {
			_basket_4basketViewcolorBasketBtn.PostStateMachineEvent(HideRedBasketState);
		}
		/// <summary>
		/// The number child takes seven literal events, upriseNumber, staticNumber, showNumber,
		/// showDrop, hideSelectDrop, hideDrop and emptyNumber, and each must match an event its
		/// state machine defines.
		/// </summary>
		public void Basket_4basketNumber_UpriseNumber() {
			_basket_4basketNumber.PostStateMachineEvent("upriseNumber");
		}
		public void Basket_4basketNumber_StaticNumber() {
			_basket_4basketNumber.PostStateMachineEvent("staticNumber");
		}
		public void Basket_4basketNumber_ShowNumber() {
			_basket_4basketNumber.PostStateMachineEvent("showNumber");
		}
		/// <summary>
		/// showDrop and the two hide-drop events below are distinct strings, so the caller picks
		/// which hide event follows a shown drop.
		/// </summary>
		public void Basket_4basketNumber_ShowDrop() {
			_basket_4basketNumber.PostStateMachineEvent("showDrop");
		}
		/// <summary>
		/// hideSelectDrop differs from hideDrop, the next method's event, and the two are posted
		/// independently.
		/// </summary>
		public void Basket_4basketNumber_HideSelectDrop() {
			_basket_4basketNumber.PostStateMachineEvent("hideSelectDrop");
		}
		public void Basket_4basketNumber_HideDrop() {
			_basket_4basketNumber.PostStateMachineEvent("hideDrop");
		}
		/// <summary>
		/// emptyNumber is posted like any other event, and nothing here resets the other children
		/// of basket 4.
		/// </summary>
		public void Basket_4basketNumber_EmptyNumber() {
			_basket_4basketNumber.PostStateMachineEvent("emptyNumber");
		}
		/// <summary>
		/// The win sound child has two literal events, off and play; nothing here guards against
		/// repeats, so calling play twice posts the event twice.
		/// </summary>
		public void Basket_4basketWinSound_OffBasketSound() {
			_basket_4basketWinSound.PostStateMachineEvent("offBasketSound");
		}
		public void Basket_4basketWinSound_PlayBasketSound() {
			_basket_4basketWinSound.PostStateMachineEvent("playBasketSound");
		}
		/// <summary>
		/// Basket 3 mirrors basket 4 event for event, with the same literals and the same shared
		/// constants posted to its own elements.
		/// </summary>
		public void Basket_3_UpBasket() {
			_basket_3.PostStateMachineEvent("upBasket");
		}
		public void Basket_3_DownColorBasket() {
			_basket_3.PostStateMachineEvent(DownBasketState);
		}
		public void Basket_3_DownDefaultBasket() {
			_basket_3.PostStateMachineEvent(DownJackpotBasketState);
		}
		/// <summary>
		/// Basket 3's view child takes the same regular and deluxe events as basket 4's.
		/// </summary>
		public void Basket_3basketView_RegularBasket() {
			_basket_3basketView.PostStateMachineEvent("regularBasket");
		}
		public void Basket_3basketView_DeluxeBasket() {
			_basket_3basketView.PostStateMachineEvent(DeluxeClassicSocketState);
		}
		public void Basket_3basketView_DeluxeBasketV2() {
			_basket_3basketView.PostStateMachineEvent(DeluxeHeatSocketState);
		}
		/// <summary>
		/// Same color button events as basket 4, sent to basket 3's button element.
		/// </summary>
		public void Basket_3basketViewcolorBasketBtn_EmptyColor() {
			_basket_3basketViewcolorBasketBtn.PostStateMachineEvent("emptyColor");
		}
		public void Basket_3basketViewcolorBasketBtn_ShowGreenColor() {
			_basket_3basketViewcolorBasketBtn.PostStateMachineEvent(ShowGreenBasketState);
		}
		public void Basket_3basketViewcolorBasketBtn_HideGreenColor() {
			_basket_3basketViewcolorBasketBtn.PostStateMachineEvent(HideGreenBasketState);
		}
		public void Basket_3basketViewcolorBasketBtn_ShowRedColor() {
			_basket_3basketViewcolorBasketBtn.PostStateMachineEvent(ShowRedBasketState);
		}
		public void Basket_3basketViewcolorBasketBtn_HideRedColor() {
			_basket_3basketViewcolorBasketBtn.PostStateMachineEvent(HideRedBasketState);
		}
		/// <summary>
		/// Basket 3's number child takes the same seven literal events.
		/// </summary>
		public void Basket_3basketNumber_UpriseNumber() {
			_basket_3basketNumber.PostStateMachineEvent("upriseNumber");
		}
		public void Basket_3basketNumber_StaticNumber() {
			_basket_3basketNumber.PostStateMachineEvent("staticNumber");
		}
		public void Basket_3basketNumber_ShowNumber() {
			_basket_3basketNumber.PostStateMachineEvent("showNumber");
		}
		public void Basket_3basketNumber_ShowDrop() {
			_basket_3basketNumber.PostStateMachineEvent("showDrop");
		}
		public void Basket_3basketNumber_HideSelectDrop() {
			_basket_3basketNumber.PostStateMachineEvent("hideSelectDrop");
		}
		public void Basket_3basketNumber_HideDrop() {
			_basket_3basketNumber.PostStateMachineEvent("hideDrop");
		}
		public void Basket_3basketNumber_EmptyNumber() {
			_basket_3basketNumber.PostStateMachineEvent("emptyNumber");
		}
		/// <summary>
		/// Basket 3's win sound, off and play.
		/// </summary>
		public void Basket_3basketWinSound_OffBasketSound() {
			_basket_3basketWinSound.PostStateMachineEvent("offBasketSound");
		}
		public void Basket_3basketWinSound_PlayBasketSound() {
			_basket_3basketWinSound.PostStateMachineEvent("playBasketSound");
		}
		/// <summary>
		/// Basket 2 again mirrors basket 4, so an event renamed for one basket has to be renamed in
		/// the methods of every basket.
		/// </summary>
		public void Basket_2_UpBasket() {
			_basket_2.PostStateMachineEvent("upBasket");
		}
		public void Basket_2_DownColorBasket() {
			_basket_2.PostStateMachineEvent(DownBasketState);
		}
		public void Basket_2_DownDefaultBasket() {
			_basket_2.PostStateMachineEvent(DownJackpotBasketState);
		}
		/// <summary>
		/// View child for basket 2.
		/// </summary>
		public void Basket_2basketView_RegularBasket() {
			_basket_2basketView.PostStateMachineEvent("regularBasket");
		}
		public void Basket_2basketView_DeluxeBasket() {
			_basket_2basketView.PostStateMachineEvent(DeluxeClassicSocketState);
		}
		public void Basket_2basketView_DeluxeBasketV2() {
			_basket_2basketView.PostStateMachineEvent(DeluxeHeatSocketState);
		}
		/// <summary>
		/// Color button child for basket 2.
		/// </summary>
		public void Basket_2basketViewcolorBasketBtn_EmptyColor() {
			_basket_2basketViewcolorBasketBtn.PostStateMachineEvent("emptyColor");
		}
		public void Basket_2basketViewcolorBasketBtn_ShowGreenColor() {
			_basket_2basketViewcolorBasketBtn.PostStateMachineEvent(ShowGreenBasketState);
		}
		public void Basket_2basketViewcolorBasketBtn_HideGreenColor() {
			_basket_2basketViewcolorBasketBtn.PostStateMachineEvent(HideGreenBasketState);
		}
		public void Basket_2basketViewcolorBasketBtn_ShowRedColor() {
			_basket_2basketViewcolorBasketBtn.PostStateMachineEvent(ShowRedBasketState);
		}
		public void Basket_2basketViewcolorBasketBtn_HideRedColor() {
			_basket_2basketViewcolorBasketBtn.PostStateMachineEvent(HideRedBasketState);
		}
		/// <summary>
		/// Number child for basket 2.
		/// </summary>
		public void Basket_2basketNumber_UpriseNumber() {
			_basket_2basketNumber.PostStateMachineEvent("upriseNumber");
		}
		public void Basket_2basketNumber_StaticNumber() {
			_basket_2basketNumber.PostStateMachineEvent("staticNumber");
		}
		public void Basket_2basketNumber_ShowNumber() {
			_basket_2basketNumber.PostStateMachineEvent("showNumber");
		}
		public void Basket_2basketNumber_ShowDrop() {
			_basket_2basketNumber.PostStateMachineEvent("showDrop");
		}
		public void Basket_2basketNumber_HideSelectDrop() {
			_basket_2basketNumber.PostStateMachineEvent("hideSelectDrop");
		}
		public void Basket_2basketNumber_HideDrop() {
			_basket_2basketNumber.PostStateMachineEvent("hideDrop");
		}
		public void Basket_2basketNumber_EmptyNumber() {
			_basket_2basketNumber.PostStateMachineEvent("emptyNumber");
		}
		/// <summary>
		/// Win sound child for basket 2.
		/// </summary>
		public void Basket_2basketWinSound_OffBasketSound() {
			_basket_2basketWinSound.PostStateMachineEvent("offBasketSound");
		}
		public void Basket_2basketWinSound_PlayBasketSound() {
			_basket_2basketWinSound.PostStateMachineEvent("playBasketSound");
		}
		/// <summary>
		/// Basket 1's methods follow the same pattern as baskets 2 to 4.
		/// </summary>
		public void Basket_1_UpBasket() {
			_basket_1.PostStateMachineEvent("upBasket");
		}
		public void Basket_1_DownColorBasket() {
			_basket_1.PostStateMachineEvent(DownBasketState);
		}
		public void Basket_1_DownDefaultBasket() {
			_basket_1.PostStateMachineEvent(DownJackpotBasketState);
		}
		/// <summary>
		/// View child for basket 1.
		/// </summary>
		public void Basket_1basketView_RegularBasket() {
			_basket_1basketView.PostStateMachineEvent("regularBasket");
		}
		public void Basket_1basketView_DeluxeBasket() {
			_basket_1basketView.PostStateMachineEvent(DeluxeClassicSocketState);
		}
		public void Basket_1basketView_DeluxeBasketV2() {
			_basket_1basketView.PostStateMachineEvent(DeluxeHeatSocketState);
		}
		/// <summary>
		/// Color button child for basket 1.
		/// </summary>
		public void Basket_1basketViewcolorBasketBtn_EmptyColor() {
			_basket_1basketViewcolorBasketBtn.PostStateMachineEvent("emptyColor");
		}
		public void Basket_1basketViewcolorBasketBtn_ShowGreenColor() {
			_basket_1basketViewcolorBasketBtn.PostStateMachineEvent(ShowGreenBasketState);
		}
		public void Basket_1basketViewcolorBasketBtn_HideGreenColor() {
			_basket_1basketViewcolorBasketBtn.PostStateMachineEvent(HideGreenBasketState);
		}
		public void Basket_1basketViewcolorBasketBtn_ShowRedColor() {
			_basket_1basketViewcolorBasketBtn.PostStateMachineEvent(ShowRedBasketState);
		}
		public void Basket_1basketViewcolorBasketBtn_HideRedColor() {
			_basket_1basketViewcolorBasketBtn.PostStateMachineEvent(HideRedBasketState);
		}
		/// <summary>
		/// Number child for basket 1.
		/// </summary>
		public void Basket_1basketNumber_UpriseNumber() {
			_basket_1basketNumber.PostStateMachineEvent("upriseNumber");
		}
		public void Basket_1basketNumber_StaticNumber() {
			_basket_1basketNumber.PostStateMachineEvent("staticNumber");
		}
		public void Basket_1basketNumber_ShowNumber() {
			_basket_1basketNumber.PostStateMachineEvent("showNumber");
		}
		public void Basket_1basketNumber_ShowDrop() {
			_basket_1basketNumber.PostStateMachineEvent("showDrop");
		}
		public void Basket_1basketNumber_HideSelectDrop() {
			_basket_1basketNumber.PostStateMachineEvent("hideSelectDrop");
		}
		public void Basket_1basketNumber_HideDrop() {
			_basket_1basketNumber.PostStateMachineEvent("hideDrop");
		}
		public void Basket_1basketNumber_EmptyNumber() {
			_basket_1basketNumber.PostStateMachineEvent("emptyNumber");
		}
		/// <summary>
		/// Win sound child for basket 1.
		/// </summary>
		public void Basket_1basketWinSound_OffBasketSound() {
			_basket_1basketWinSound.PostStateMachineEvent("offBasketSound");
		}
		public void Basket_1basketWinSound_PlayBasketSound() {
			_basket_1basketWinSound.PostStateMachineEvent("playBasketSound");
		}
		/// <summary>
		/// Basket 0's methods post only to its top-level element, with the same three up and down
		/// events as the other baskets.
		/// </summary>
		public void Basket_0_UpBasket() {
			_basket_0.PostStateMachineEvent("upBasket");
		}
		/// <summary>
		/// Same shared DownBasketState constant as baskets 1 to 4.
		/// </summary>
		public void Basket_0_DownColorBasket() {
			_basket_0.PostStateMachineEvent(DownBasketState);
		}
		/// <summary>
		/// Posts DownJackpotBasketState, as the default-down method of every other basket does.
		/// </summary>
		public void Basket_0_DownDefaultBasket() {
			_basket_0.PostStateMachineEvent(DownJackpotBasketState);
		}
	}
}
