/*
 * Contract for a disposable quick-buy offer view. It raises widget, buy, close and disposing
 * events and accepts preformatted timer, coins, price and previous-amount text plus a numeric
 * percent.
 */
using System;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.QuickBuyOffer.View
{
	public interface IQuickBuyOfferView : IDisposable
	{
		event Action OnWidgetClicked;
		event Action<TransactionSourceType> OnBuyButtonClicked;
		event Action OnCloseButtonClicked;
		event Action Disposing;

		void SetTimerTxt(string time);
		void SetCoins(string coinsAmountTxt);
		void SetPrice(string costTxt);
		void SetPercent(double percentValue);
		void SetWasAmount(string wasAmountTxt);
	}
}
