/*
 * Fills a two-card popup. For each of the first two card holders it reads the first card, that
 * card's first option and the option's first main benefit, then sets the benefit box, amounts,
 * badges and buy button on the view by card index. The main benefit's data is read as
 * second-currency data when its SKU is the cashback SKU and as coins data otherwise. Every amount
 * and badge step handles missing data. The was amount and the main benefit description are decided
 * by the same discount-or-promo test, so each card shows exactly one of them.
 */
using BRITEVEX.Presenters.Presenter;
using PaymentPageTemplate.API.Model;
using BRITEVEX.FeatureOffer.Model;
using BRITEVEX.FeatureOffer.View;
using BRITEVEX.FeatureOffer.View.Customizers.BenefitIndication;
using BRITEVEX.FeatureOffer.View.Customizers.DynamicAssets;
using PaymentPageTemplate.API.Model.Benefits;
using SF.Common.Model;
using System.Collections.Generic;

namespace BRITEVEX.FeatureOffer.Presenter.FeatureOfferPopup
{
    public class FeatureOfferDoubleOfferPopupPresenter : FeatureOfferPopupPresenterBase<View.FeatureOfferDoubleOfferPopup>
    {
        /// <summary>
        /// SKU id that selects second-currency benefit data instead of coins data for a main
        /// benefit.
        /// </summary>
        private const SkuId CashbackBenefitSkuId = (SkuId)37L;

        public FeatureOfferDoubleOfferPopupPresenter(PresenterParameters parameters, FeatureOfferModel featureOfferModel, IFeatureOfferBenefitIndicationHolderCustomizer featureOfferBenefitIndicationHolderCustomizer, IEnumerable<IFeatureOfferDynamicAssetsCustomizer> featureDynamicAssetsCustomizers)
            : base(parameters, featureOfferModel, featureOfferBenefitIndicationHolderCustomizer, featureDynamicAssetsCustomizers, nameof(FeatureOfferDoubleOfferPopupPresenter))
        {
        }

        public override void SetViewComponents()
        {
            // The count is fixed at two, so the template needs at least two card holders, each
            // with a card, an option and a main benefit, or the indexing below throws.
            for (int cardIndex = 0; cardIndex < 2; cardIndex++)
            {
                var cardModel = FeatureOfferModel.CardHolderModels[cardIndex].Cards[0];
                var optionModel = cardModel.Options[0];
                var mainBenefitModel = optionModel.MainBenefits[0];
                var mainBenefitDataModel = GetOptionMainBenefitData(mainBenefitModel);

                SetOptionBenefitBox(cardModel, cardIndex);

                TrySetOptionFinalAmount(mainBenefitDataModel, cardIndex);
                TryShowOptionWasAmount(mainBenefitDataModel, cardIndex);
                TryShowOptionMainBenefitDescription(mainBenefitDataModel, cardIndex);
                TryShowOptionSaleBadge(mainBenefitDataModel, cardIndex);
                TryShowOptionCouponBadge(mainBenefitDataModel, cardIndex);

                SetOptionBuyButton(optionModel, cardIndex);
            }
        }

        private PaymentPageTemplateBenefitDataAmountBase GetOptionMainBenefitData(PaymentPageTemplateBenefitModel mainBenefitModel)
        {
            // Both branches produce the shared amount base type; the methods below treat a null
            // result as no amount data.
            var isCashbackBenefit = mainBenefitModel.SkuId == CashbackBenefitSkuId;

            return isCashbackBenefit
                ? mainBenefitModel.GetBenefitData<PaymentPageTemplateBenefitDataSecondCurrencyModel>() as PaymentPageTemplateBenefitDataAmountBase
                : mainBenefitModel.GetBenefitData<PaymentPageTemplateBenefitDataCoinsModel>();
        }

        private void SetOptionBenefitBox(PaymentPageTemplateCardModel cardModel, int cardIndex)
        {
            View.SetOptionBenefitBox(cardModel, cardIndex);
        }

        /// <summary>
        /// Null data hides the final amount slot for this card; otherwise the benefit's Amount is
        /// shown.
        /// </summary>
        private void TrySetOptionFinalAmount(PaymentPageTemplateBenefitDataAmountBase mainBenefitDataModel, int cardIndex)
        {
            if (mainBenefitDataModel == null)
            {
                View.HideOptionFinalAmount(cardIndex);
            }
            else
            {
                View.SetOptionFinalAmount(mainBenefitDataModel.Amount, cardIndex);
            }
        }

        private void TryShowOptionWasAmount(PaymentPageTemplateBenefitDataAmountBase mainBenefitDataModel, int cardIndex)
        {
            // WasAmount is read only after the helper has confirmed the data is non-null.
            if (NeedShowOptionWasAmount(mainBenefitDataModel))
            {
                    View.SetOptionWasAmount(mainBenefitDataModel.WasAmount, cardIndex);
            }
        }

        /// <summary>
        /// Runs under the negated test of TryShowOptionWasAmount, so the description appears
        /// exactly when the was amount does not, including when the data is null.
        /// </summary>
        private void TryShowOptionMainBenefitDescription(PaymentPageTemplateBenefitDataAmountBase mainBenefitDataModel, int cardIndex)
        {
            if (NeedShowOptionWasAmount(mainBenefitDataModel) == false)
            {
                View.SetOptionMainBenefitDescription(cardIndex);
            }
        }

        /// <summary>
        /// True only when data is present and it has a discount or a promo code; for example, a
        /// promo code without a discount still counts.
        /// </summary>
        private bool NeedShowOptionWasAmount(PaymentPageTemplateBenefitDataAmountBase mainBenefitDataModel)
        {
            return mainBenefitDataModel != null
                && (mainBenefitDataModel.HasDiscount || mainBenefitDataModel.HasPromoCode);
        }

        private void TryShowOptionSaleBadge(PaymentPageTemplateBenefitDataAmountBase mainBenefitDataModel, int cardIndex)
        {
            // The sale badge gets its percentage set before it is shown and appears only for a
            // discount.
            if (mainBenefitDataModel != null
                && mainBenefitDataModel.HasDiscount)
            {
                View.SetOptionSaleBadgePercentage(mainBenefitDataModel.TotalDiscountPercentage, cardIndex);
                View.ShowOptionSaleBadge(cardIndex);
            }
        }

        /// <summary>
        /// With both a discount and a promo code, the coupon badge is shown without a percentage
        /// while the sale badge carries TotalDiscountPercentage; with a promo code alone, the
        /// coupon badge shows PromocodePercentage.
        /// </summary>
        private void TryShowOptionCouponBadge(PaymentPageTemplateBenefitDataAmountBase mainBenefitDataModel, int cardIndex)
        {
            if (mainBenefitDataModel != null
                && mainBenefitDataModel.HasPromoCode)
            {
                if (mainBenefitDataModel.HasDiscount)
                {
                    View.ShowOptionCouponBadgeWithoutPercentage(cardIndex);
                }
                else
                {
                    View.SetOptionCouponBadgePercentage(mainBenefitDataModel.PromocodePercentage, cardIndex);
                    View.ShowOptionCouponBadgeWithPercentage(cardIndex);
                }
            }
        }

        private void SetOptionBuyButton(PaymentPageTemplateOptionModel optionModel, int cardIndex)
        {
            View.SetOptionBuyButton(optionModel, cardIndex);
        }
    }
}
