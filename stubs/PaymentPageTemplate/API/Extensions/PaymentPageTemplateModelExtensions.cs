// Stand-in for the payment page library's page helpers (PaymentPageTemplate.API.Extensions): the card holders whose cards
// offer an option with a main benefit of a SKU (or one that matches).
using System;
using System.Collections.Generic;
using System.Linq;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using SF.Common.Model;

namespace PaymentPageTemplate.API.Extensions
{
    public static class PaymentPageTemplateModelExtensions
    {
        public static IEnumerable<PaymentPageTemplateCardHolderModel> GetCardHoldersWithMainBenefit(this PaymentPageTemplateModel model,
            Func<PaymentPageTemplateBenefitModel, bool> predicate) =>
            (model?.CardHolders ?? new PaymentPageTemplateCardHolderModel[0])
                .Where(holder => holder.Cards.SelectMany(card => card.Options).SelectMany(option => option.MainBenefits).Any(predicate));

        public static IEnumerable<PaymentPageTemplateCardHolderModel> GetCardHoldersWithMainSku(this PaymentPageTemplateModel model, SkuId skuId) =>
            model.GetCardHoldersWithMainBenefit(benefit => benefit.SkuId == skuId);
    }
}
