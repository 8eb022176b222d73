/*
 * Contract for one purchasable option card. Its amounts, badges, benefit descriptions, icon and
 * buy button are each set separately, and a buy click reports the option id as an int.
 */
using System;
using System.IO;
using PaymentPageTemplate.API.Model;
using SF.Common.Model;
using BRITEVEX.FeatureOffer.Enum;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.FeatureOffer.View {
    public interface IFeatureOfferOptionView : IPresenterView, IDisposable {
        event Action<int> BuyClickedWithOptionId;

        void SetBenefitBox(PaymentPageTemplateCardModel cardModel);

        /// <summary>
        /// The final and was amounts are separate doubles, and HideFinalAmount removes only the
        /// final one.
        /// </summary>
        void SetFinalAmount(double amount);

        void HideFinalAmount();

        void SetWasAmount(double amount);

        void ShowCoinsBenefitDescription();

        void ShowGemsBenefitDescription();

        void ToggleDefaultIcon(SkuId skuId);

        void SetSaleBadgePercentage(double percentage);

        void ShowSaleBadge(FeatureOfferOptionSaleBadgeSize size);

        /// <summary>
        /// The percentage is a double; the two coupon badge show methods choose whether a
        /// percentage appears.
        /// </summary>
        void SetCouponBadgePercentage(double percentage);

        void ShowCouponBadgeWithPercentage();

        void ShowCouponBadgeWithoutPercentage();

        void SetBuyButton(PaymentPageTemplateOptionModel optionModel);

        void SetIconWebImage(Stream stream);
    }
}
