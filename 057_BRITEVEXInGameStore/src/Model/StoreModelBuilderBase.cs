/*
 * Base for builders that turn a payment page template into an IStoreModel and keep it current.
 * Subclasses build and update the model and its buttons. The shared balance helpers change a
 * balance and then call UpdateButtonsParams, so button states follow the new balance.
 */
using System.Collections.Generic;
using System.Linq;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using BRITEVEX.Payments.API.Model;
using XLog;

namespace BRITEVEX.InGameStore.Model
{
    public abstract class StoreModelBuilderBase
    {
        public abstract IStoreModel BuildModel(PaymentPageTemplateModel pageTemplateModel, IDictionary<CurrencyId, double> balances);
        public abstract void UpdateAfterPurchase(IStoreModel storeModel, int purchaseType);
        public abstract void UpdateAfterPurchaseStarted(IStoreModel storeModel, int purchaseType);
        public abstract void UpdateModel(IStoreModel storeModel, PaymentPageTemplateModel pageTemplateModel);
        public abstract void UpdateButtonsParams(IStoreModel storeModel);

        /// <summary>
        /// Takes one offer per card holder from the first option of its first card, tagged with the
        /// holder's position id; holders with no cards or options are skipped, so the result can be
        /// shorter than the template.
        /// </summary>
        public List<OfferModel> PrepareOffers(PaymentPageTemplateModel pageTemplateModel)
        {
            var offers = new List<OfferModel>();
            foreach (var cardHolder in pageTemplateModel.CardHolders)
            {
                var optionModel = cardHolder.Cards.FirstOrDefault()?.Options.FirstOrDefault();
                if (optionModel != null)
                {
                    offers.Add(new OfferModel(optionModel, cardHolder.PositionId));
                }
            }

            return offers;
        }

        public void DecreaseBalance(IStoreModel storeModel, double optionCost, CurrencyId currencyId)
        {
            storeModel.DecreaseBalance(optionCost, currencyId);
            UpdateButtonsParams(storeModel);
        }

        public void IncreaseBalance(IStoreModel storeModel, double optionCost, CurrencyId currencyId)
        {
            storeModel.IncreaseBalance(optionCost, currencyId);
            UpdateButtonsParams(storeModel);
        }
        
        /// <summary>
        /// Sets the balance instead of adjusting it, then refreshes the buttons like the other two
        /// helpers.
        /// </summary>
        public void UpdateBalance(IStoreModel storeModel, double balance, CurrencyId currencyId)
        {
            storeModel.UpdateBalance(balance, currencyId);
            UpdateButtonsParams(storeModel);
        }
    }
}
