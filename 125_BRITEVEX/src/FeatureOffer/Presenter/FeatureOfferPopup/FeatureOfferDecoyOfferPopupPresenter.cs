/*
 * Fills a three-option decoy popup. For each card holder in the offer model it takes the first
 * card, that card's first option and that option's first main benefit, then reads the benefit's
 * amount data as second-currency or coins data depending on its SKU. The option views must be
 * handed in through SetOptionViews, keyed 0 to 2, before SetViewComponents runs. Each option view
 * then gets its benefit box, buy button, icon, badges, amounts and description, and is passed back
 * to the view at its index. Sale badge sizing compares the discounts of all options, which is why
 * the whole data array travels down the calls.
 */
using System.Collections.Generic;
using System.Linq;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using BRITEVEX.FeatureOffer.Enum;
using BRITEVEX.FeatureOffer.Model;
using BRITEVEX.FeatureOffer.View;
using BRITEVEX.FeatureOffer.View.Customizers.BenefitIndication;
using BRITEVEX.FeatureOffer.View.Customizers.DynamicAssets;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.FeatureOffer.Presenter.FeatureOfferPopup
{
  public class FeatureOfferDecoyOfferPopupPresenter : FeatureOfferPopupPresenterBase <FeatureOfferDecoyOfferPopup>, IFeatureOfferPopupWithOptionsPresenter
  {
    /// <summary>
    /// Starts empty and is replaced, not merged, by SetOptionViews; if SetViewComponents runs
    /// first, the lookup of index 0 throws KeyNotFoundException.
    /// </summary>
    private Dictionary<int, IFeatureOfferOptionView> _optionViews = new Dictionary<int, IFeatureOfferOptionView>();

    public FeatureOfferDecoyOfferPopupPresenter(PresenterParameters parameters, FeatureOfferModel featureOfferModel, IFeatureOfferBenefitIndicationHolderCustomizer featureOfferBenefitIndicationHolderCustomizer, IEnumerable<IFeatureOfferDynamicAssetsCustomizer> featureDynamicAssetsCustomizers) : 
      base(parameters, featureOfferModel, featureOfferBenefitIndicationHolderCustomizer, featureDynamicAssetsCustomizers, "FeatureOfferDecoyOfferPopupPresenter")
    {
    }

    public override void SetViewComponents()
    {
      // Every card holder must have at least one card, each card at least one option and each
      // option at least one main benefit, or these first-element reads throw.
      var cardModels = FeatureOfferModel.CardHolderModels.Select(cardHolderModel => cardHolderModel.Cards[0]).ToArray();
      
      var optionModels = cardModels.Select(cardModel => cardModel.Options[0]).ToArray();
      
      var mainBenefitModels = optionModels.Select(optionModel => optionModel.MainBenefits[0]).ToArray();
      // Entries of this array may be null; every Try step below treats a null entry as an option
      // with no amount data.
      var mainBenefitDataModels = mainBenefitModels.Select(GetOptionMainBenefitData).ToArray();

      // The count is fixed at three, so the model needs at least three card holders and the
      // dictionary keys 0, 1 and 2; any card holders past the third are mapped but never shown.
      for (var optionIndex = 0; optionIndex < 3; optionIndex++)
      {
        SetOptionViewComponents(_optionViews[optionIndex], cardModels[optionIndex], mainBenefitModels[optionIndex], mainBenefitDataModels, optionModels[optionIndex], optionIndex);
        View.SetOptionViewByIndex(_optionViews[optionIndex], optionIndex);
      }
    }

    public Dictionary<int, FeatureOfferOptionType> GetOptionViewsSettings()
    {
      return View.OptionViewsSettings;
    }

    public void SetOptionViews(Dictionary<int, IFeatureOfferOptionView> optionViews)
    {
      _optionViews = optionViews;
    }

    /// <summary>
    /// Only the second-currency SKU is read as second-currency data; any other SKU, known or not,
    /// is read as coins data.
    /// </summary>
    private PaymentPageTemplateBenefitDataAmountBase GetOptionMainBenefitData(PaymentPageTemplateBenefitModel mainBenefitModel)
    {
      return mainBenefitModel.SkuId == PaymentPageTemplateSkusConstants.SecondCurrency ?
        mainBenefitModel.GetBenefitData<PaymentPageTemplateBenefitDataSecondCurrencyModel>() :
        mainBenefitModel.GetBenefitData<PaymentPageTemplateBenefitDataCoinsModel>();
    }

    /// <summary>
    /// The benefit box and buy button are always set; the remaining steps each check the data
    /// themselves. The was-amount and description steps share one condition, so each option shows
    /// exactly one of the two.
    /// </summary>
    private void SetOptionViewComponents(IFeatureOfferOptionView optionView, PaymentPageTemplateCardModel cardModel, PaymentPageTemplateBenefitModel mainBenefitModel, PaymentPageTemplateBenefitDataAmountBase[] mainBenefitDataModels, PaymentPageTemplateOptionModel optionModel, int optionIndex)
    {
      optionView.SetBenefitBox(cardModel);
      optionView.SetBuyButton(optionModel);

      var mainBenefitDataModel = mainBenefitDataModels[optionIndex];

      TrySetOptionDefaultIcon(optionView, mainBenefitModel, mainBenefitDataModel);
      TryShowOptionSaleBadge(optionView, mainBenefitDataModels, optionIndex);
      TryShowOptionCouponBadge(optionView, mainBenefitDataModel);
      TrySetOptionFinalAmount(optionView, mainBenefitDataModel);
      TryShowOptionWasAmount(optionView, mainBenefitDataModel);
      TryShowOptionMainBenefitDescription(optionView, mainBenefitModel, mainBenefitDataModel);
    }

    private void TrySetOptionDefaultIcon(IFeatureOfferOptionView optionView, PaymentPageTemplateBenefitModel mainBenefitModel, PaymentPageTemplateBenefitDataAmountBase mainBenefitDataModel)
    {
      if (mainBenefitDataModel != null)
      {
        optionView.ToggleDefaultIcon(mainBenefitModel.SkuId);
      }
    }

    /// <summary>
    /// Percentages for all options are rebuilt on each call, with 0 for an option that has no data
    /// or no discount. For example, discounts of 20, none and 50 give [20, 0, 50]. The helper's
    /// size for this index then decides the badge, and a Hidden size shows nothing even when a
    /// discount exists.
    /// </summary>
    private void TryShowOptionSaleBadge(IFeatureOfferOptionView optionView, PaymentPageTemplateBenefitDataAmountBase[] mainBenefitDataModels, int optionIndex)
    {
      var mainBenefitDataModel = mainBenefitDataModels[optionIndex];
      
      if (mainBenefitDataModel != null && mainBenefitDataModel.HasDiscount)
      {
        var percentages = mainBenefitDataModels.Select(model => model != null && model.HasDiscount ? model.TotalDiscountPercentage : 0d).ToArray();
        var saleBadgeSizes = FeatureOfferOptionSaleBadgeHelper.GetSizes(percentages);
        if (saleBadgeSizes[optionIndex] != FeatureOfferOptionSaleBadgeSize.Hidden)
        {
          optionView.SetSaleBadgePercentage(mainBenefitDataModel.TotalDiscountPercentage);
          optionView.ShowSaleBadge(saleBadgeSizes[optionIndex]);
        }
      }
    }

    /// <summary>
    /// Without a promo code no coupon badge is shown. With a promo code and a discount, the badge
    /// shows no percentage. With a promo code and no discount, the badge carries
    /// TotalDiscountPercentage.
    /// </summary>
    private void TryShowOptionCouponBadge(IFeatureOfferOptionView optionView, PaymentPageTemplateBenefitDataAmountBase mainBenefitDataModel)
    {
      if (mainBenefitDataModel == null || !mainBenefitDataModel.HasPromoCode)
      {
        return;
      }

      if (mainBenefitDataModel.HasDiscount)
      {
        optionView.ShowCouponBadgeWithoutPercentage();
        return;
      }

      optionView.SetCouponBadgePercentage(mainBenefitDataModel.TotalDiscountPercentage);
      optionView.ShowCouponBadgeWithPercentage();
    }

    /// <summary>
    /// Missing data hides the final amount instead of leaving whatever value the view last held.
    /// </summary>
    private void TrySetOptionFinalAmount(IFeatureOfferOptionView optionView, PaymentPageTemplateBenefitDataAmountBase mainBenefitDataModel)
    {
      if (mainBenefitDataModel == null)
      {
        optionView.HideFinalAmount();
        return;
      }
      
      optionView.SetFinalAmount(mainBenefitDataModel.Amount);
    }

    private void TryShowOptionWasAmount(IFeatureOfferOptionView optionView, PaymentPageTemplateBenefitDataAmountBase mainBenefitDataModel)
    {
      if (NeedShowOptionWasAmount(mainBenefitDataModel))
      {
        optionView.SetWasAmount(mainBenefitDataModel.WasAmount);
      }
    }

    /// <summary>
    /// Runs even when the data is null, because the was-amount check is then false; the description
    /// is then chosen by SKU alone.
    /// </summary>
    private void TryShowOptionMainBenefitDescription(IFeatureOfferOptionView optionView, PaymentPageTemplateBenefitModel mainBenefitModel, PaymentPageTemplateBenefitDataAmountBase mainBenefitDataModel)
    {
      if (NeedShowOptionWasAmount(mainBenefitDataModel))
      {
        return;
      }

      if (mainBenefitModel.SkuId == PaymentPageTemplateSkusConstants.SecondCurrency)
      {
        optionView.ShowGemsBenefitDescription();
        return;
      }

      optionView.ShowCoinsBenefitDescription();
    }

    /// <summary>
    /// Comparing with double.Epsilon instead of zero means 0 and negative values count as no
    /// was-amount; for example, 0 gives false and 1500 gives true.
    /// </summary>
    private bool NeedShowOptionWasAmount(PaymentPageTemplateBenefitDataAmountBase mainBenefitDataModel)
    {
      return mainBenefitDataModel != null && mainBenefitDataModel.WasAmount > double.Epsilon;
    }
  }
}
