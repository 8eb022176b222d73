/*
 * Contract for the popup that offers the piggy and the pinata together. It exposes its buttons,
 * popup, containers and frame pulse so the caller can wire and fill them. Its setters take already
 * formatted strings for the cost, coin amounts, previous value and percentages. Other methods show
 * the promotion, promocode, perks-plus and full-pinata states, and Shown and BackPressed report
 * its lifecycle.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.PiggyBank.View.Pinata
{
	/// <summary>
	/// Piggy Pinata Popup
	/// </summary>
	public interface IPiggyPinataPopup : IPresenterView
	{
		event Action Shown;

		event Action BackPressed;

		ButtonNode BuyButton { get; }

		ButtonNode BuySbButton { get; }

		ButtonNode CloseButton { get; }

		ButtonNode InfoButton { get; }

		ButtonNode PiggyButton { get; }

		ButtonNode PromotionIndicationBtn { get; }

		PopupV3<Unit> Popup { get; }

		ContainerNode ExtraBenefitsBoxContainer { get; }

		IFramePulse FramePulse { get; }

		ContainerNode BgContainer { get; }

		string TxtPriceBreak { get; }

		void SetCostText(string cost);

		void SetPiggyCoinsAmount(string amount);

		void SetPinataCoinsAmount(string amount);

		void SetWasValue(string amount);

		void SetPromoPercentText(string text);

		void SetPromocodePercentText(string text);

		void ShowPerksPlus();

		void HidePerksPlus();

		void StartPinataAnimation();

		void ShowPromoIndication();

		/// <summary>
		/// Unlike the string setters, this takes raw doubles: the club percentage, plus regular and
		/// promotional balances for both the piggy and the pinata.
		/// </summary>
		void SetSlotoClubBonus(double clubPercentage, string label, double piggyBalance, double piggyPromotionalBalance, double pinataBalance, double pinataPromotionalBalance);

		void ShowPromocodeIndication();

		/// <summary>
		/// This is the only awaitable member; the token lets the caller stop the promocode
		/// animation.
		/// </summary>
		Task ShowPromocodeAnimation(CancellationToken cancellationToken);

		void ShowFullPinata();

		void SetDynamicBgState();

		void SetButtonBreak(bool canBePurchaseWithSlotoBucks);
	}
}
