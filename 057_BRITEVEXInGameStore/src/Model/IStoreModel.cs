/*
 * Store state contract: offers, button parameters and per-currency balances that can be read,
 * decreased, increased or updated, plus payment options looked up by an int purchase type.
 */
namespace BRITEVEX.InGameStore.Model
{
	using System.Collections.Generic;
	using PaymentPageTemplate.API.Model;
	using BRITEVEX.Payments.API.Model;

	public interface IStoreModel
	{
		List<OfferModel> Offers { get; }
		List<ButtonParams> ButtonsParams { get; }
		double GetBalance(CurrencyId currencyId);
		void DecreaseBalance(double cost, CurrencyId currencyId);
		void IncreaseBalance(double cost, CurrencyId currencyId);
		void UpdateBalance(double cost, CurrencyId currencyId);
		PaymentPageTemplateOptionModel GetPaymentOptionsByType(int purchaseType);
	}
}
