/*
 * Contract for the popup where the player buys or breaks the piggy bank, built on the perks-plus
 * view. The caller fills it from a TwoPiggiesModel and a preformatted cost string, switches its
 * break, replay, small and promotion states, starts its animations, and listens to three events:
 * the buy-or-break request, the popup being shown, and the info button.
 */
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.PiggyBank.API.Model;
using BRITEVEX.Shared.PerksPlus.View;
using Monosyne;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.PiggyBank.View
{
	/// <summary>
	/// PiggyBank Beginning Popup View
	/// </summary> 
	public interface IBuyBreakPiggyBankPopup : IPerksPlusView 
	{
		event Action BuyBreakPiggyBank;

		event Action Shown;

		event Action InfoButtonClicked;

		ContainerNode ExtraBenefitsContainer { get; }

		PopupV3<Unit> Popup { get; }

		bool IsDynamicBackgroundSupported { get; }

		/// <summary>
		/// Both flags default to false, so a call that passes only the model and cost gets the
		/// non-gem, non-SlotoBucks form.
		/// </summary>
		void SetAmountAndCost(TwoPiggiesModel piggyModels, string costWithSign, bool isBuyingWithGems = false, bool canBePurchaseWithSlotoBucks = false);

		void WithWobble();

		void SetBreakMode(bool breakMode);

		void SetReplayMode();

		void DefaultPig();

		void SetSmallState();

		void SetMoreCoinsPercentage(double coinsPercentage);

		void SetPromotionBalance(TwoPiggiesModel model);

		void SetSlotoClubPromotion(double clubPercentage, string label, TwoPiggiesModel piggyModels);

		/// <summary>
		/// This variant takes a cancellation token and returns a Task so it can be awaited or
		/// stopped; ShowPromocodeStateWithoutAnimation takes the same model and returns nothing.
		/// </summary>
		Task ShowPromocodeStateWithAnimation(TwoPiggiesModel piggyModels, CancellationToken cancellationToken);

		Task Increase();

		void ShowPromocodeStateWithoutAnimation(TwoPiggiesModel piggyModels);

		void PiggyAnimate();

		void ShowBreakItNowIntro();

		void HideExtraBenefitsBox();

		void SetBackground(Stream bgStream);

		void EnableInfoBtn();
	}
}
