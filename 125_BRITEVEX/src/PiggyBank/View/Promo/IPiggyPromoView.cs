/*
 * Contract for the piggy promotion view. It shows or hides the day or happy-hour badge, updates
 * the badge's coin percentage, and sets its main and back texts.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.PiggyBank.View.Promo
{
	/// <summary>
	/// Piggy Promo View
	/// </summary>
	public interface IPiggyPromoView : IPresenterView
	{
		void UpdatePiggyBadgeMoreCoinsPercentage(double coinsPercentage);

		void ShowPiggyDayBadge();

		void ShowPiggyHappyHourBadge();

		void HidePiggyBadge();

		void SetMainText(string txt);

		void SetBackText(string txt);
	}
}
