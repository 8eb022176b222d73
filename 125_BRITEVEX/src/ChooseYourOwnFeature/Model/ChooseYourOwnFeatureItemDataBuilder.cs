/*
 * Turns store and payment page data into models for the feature popup. BuildItemData maps each
 * available free-spin mode record to a tile model. BuildParamConfigData takes one payment page
 * response and groups its card holders into a map from multiplier option name to spins amount to
 * price details, then takes the smallest and largest spins amount for each option. Cards are
 * grouped by their SKU's multiplier name when the tile id is in the store data's multiplier modes,
 * and all under "none" otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SF.Common.Model;
using BRITEVEX.ChooseYourOwnFeature.Configurations;
using BRITEVEX.Payments.API.Model;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using PaymentPageTemplate.API.PersistentModel.Kvp.Elements;

namespace BRITEVEX.ChooseYourOwnFeature.Model
{
    public class ChooseYourOwnFeatureItemDataBuilder
    {
        private ChooseYourOwnFeatureStoreData _storeData;

        public ChooseYourOwnFeatureItemDataBuilder(ChooseYourOwnFeatureStoreData storeData)
        {
            _storeData = storeData;
        }

        public ChooseYourOwnFeatureParamsModel BuildParamConfigData(PaymentPageTemplateModel data, int fsId)
        {
            var configData = new ChooseYourOwnFeatureParamsModel();
            var multipliersWithAmountAndPrice = new Dictionary<string, SortedDictionary<long, ChooseYourOwnFeaturePaymentDetails>>();
            
            if (data == null || data.CardHolders == null || data.CardHolders.Length == 0)
                return null;
            // Returns null for a missing or empty response and for any card holder that fails
            // validation, so the caller gets either a full configuration or none.
            multipliersWithAmountAndPrice = BuildFreeSpinModeData(data.CardHolders, _storeData.ModesWithMultipliers.Contains(fsId));
            if (multipliersWithAmountAndPrice == null)
                return null;
            var multiplierOptions = new List<ChooseYourOwnFeatureMultiplierOptionData>();
            foreach (var option in multipliersWithAmountAndPrice.Keys)
            {
                // The inner map is sorted by spins amount, so its first and last keys are the
                // smallest and largest amounts, cast from long to int; for example, amounts 10, 20
                // and 50 give MinFS 10 and MaxFS 50.
                var minFs = (int)multipliersWithAmountAndPrice[option].Keys.First();
                var maxFs = (int)multipliersWithAmountAndPrice[option].Keys.Last();
                var defaultFs = (maxFs - minFs) / 2;
                multiplierOptions.Add(new ChooseYourOwnFeatureMultiplierOptionData { MultiplierOptionName = option, MinFS = minFs, MaxFS = maxFs, DefaultFS = defaultFs});
            }

            configData.MultipliersAndPricesPerFS = multipliersWithAmountAndPrice;
            configData.MultiplierSpinsData = multiplierOptions;
            return configData;
        }
        
        public List<ChooseYourOwnFeatureItemModel> BuildItemData(ChooseYourOwnFeatureFreeSpinsItemDto[] data)
        {
            var items = new List<ChooseYourOwnFeatureItemModel>();
            
            foreach (var item in data)
            {                
                var model = new ChooseYourOwnFeatureItemModel();
                // The dictionary indexer throws when a page id has no mapped tile id. Every tile
                // starts unselected.
                model.Id = ChooseYourOwnFeatureConstants.PaymentPageTypeToId[(PaymentPageType)item.pageId];
                model.HasNewLabel = item.newLabel;
                model.IsSelected = false;
                items.Add(model);
            }
            return items;
        }
        
        /// <summary>
        /// Only the first card and its first option are inspected, and that option's first main
        /// benefit must yield choose-your-feature benefit data for the card holder to count.
        /// </summary>
        private bool ValidateResponse(PaymentPageTemplateCardHolderModel cardHolder, out PaymentPageTemplateBenefitChooseYourFeatureModel benefitsData)
        {
            benefitsData = null;

            if (cardHolder.Cards.Length == 0 || cardHolder.Cards[0] == null ||
                cardHolder.Cards[0].Options == null || cardHolder.Cards[0].Options.Length == 0)
                return false;

            var option = cardHolder.Cards[0].Options[0];
            
            // Returns false when benefitsData could not be read.
            if (option.MainBenefits != null && option.MainBenefits[0] != null)
                benefitsData = option.MainBenefits[0].GetBenefitData<PaymentPageTemplateBenefitChooseYourFeatureModel>();
            return benefitsData != null;
        }

        private Dictionary<string, SortedDictionary<long, ChooseYourOwnFeaturePaymentDetails>> BuildFreeSpinModeData(PaymentPageTemplateCardHolderModel[] cardHolders, bool isMultiplierMode)
        {
            var multipliersWithAmountAndPrice = new Dictionary<string, SortedDictionary<long, ChooseYourOwnFeaturePaymentDetails>>();

            if (!ValidateCardModel(cardHolders))
            {
                return null;
            }

            foreach (var cardHolder in cardHolders)
            {
                // One invalid card holder discards the whole result instead of skipping that
                // entry.
                if (!ValidateResponse(cardHolder, out var benefitsData))
                {
                    return null;
                }

                var skuId = GetSkuId(cardHolder.Cards[0]);
                // A SKU with no option name leaves the name null, so in multiplier mode that card
                // is skipped; outside multiplier mode every card goes under "none". For example,
                // non-multiplier cards with 10 and 25 spins yield a single "none" entry holding
                // amounts 10 and 25.
                _storeData.MultiplierOptionName.TryGetValue(skuId, out var multiplierOptionName);
                var key = isMultiplierMode ? multiplierOptionName : "none";
                if (key == null)
                    continue;
                var option = cardHolder.Cards[0].Options[0];
                AddDataToDictionary(key, benefitsData.SpinsAmount, new ChooseYourOwnFeaturePaymentDetails{Cost = option.Cost, PageAttributeId = option.PageAttributeId}, ref multipliersWithAmountAndPrice);
            }
            
            return multipliersWithAmountAndPrice;
        }

        /// <summary>
        /// A second card with the same spins amount under the same key keeps the first card's
        /// details and only writes a console line.
        /// </summary>
        private void AddDataToDictionary(string key, long spinsAmount, ChooseYourOwnFeaturePaymentDetails paymentDetails, ref Dictionary<string, SortedDictionary<long, ChooseYourOwnFeaturePaymentDetails>> dict)
        {
            if (!dict.ContainsKey(key))
            {
                dict.Add(key, new SortedDictionary<long, ChooseYourOwnFeaturePaymentDetails>());
                dict[key].Add(spinsAmount, paymentDetails);
            }
            else
            {
                if (!dict[key].ContainsKey(spinsAmount))
                {
                    dict[key].Add(spinsAmount, paymentDetails);
                }
                else
                {
                    Console.WriteLine("error");
                }
            }
        }

        private long GetSkuId(PaymentPageTemplateCardModel card)
        {
            // Returns -1 when the card has no option, the option has no main benefit, or the SKU
            // id is null; -1 is then looked up in the option name map like any other id.
            var skuId = card.Options.FirstOrDefault()?.MainBenefits?.FirstOrDefault()?.SkuId;
            if (!skuId.HasValue)
                return -1;
            
            return (long)skuId.Value;
        }

        /// <summary>
        /// Rejects only a null or empty array; each holder's contents are checked in
        /// ValidateResponse.
        /// </summary>
        private bool ValidateCardModel(PaymentPageTemplateCardHolderModel[] cardHolders)
        {
            if (cardHolders == null || cardHolders.Length == 0)
                return false;

            return true;
        }
    }
}
