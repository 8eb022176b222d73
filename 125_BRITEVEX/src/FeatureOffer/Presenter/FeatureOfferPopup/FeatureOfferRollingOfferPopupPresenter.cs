/*
 * Fills the rolling offer popup card by card. The card count and each card's view type come from
 * the injected rolling offer configurator, and the card data comes from the offer's template.
 * Every card gets its benefit box and buy button. Future and collected cards also show now and was
 * coin amounts, collected cards are marked claimed, and locked cards are marked locked with no
 * amounts. The title is customized by whether every configured card is collected.
 */
using BRITEVEX.Presenters.Presenter;
using PaymentPageTemplate.API.Model.Benefits;
using BRITEVEX.FeatureOffer.Model;
using BRITEVEX.FeatureOffer.View;
using BRITEVEX.FeatureOffer.View.Customizers.BenefitIndication;
using BRITEVEX.FeatureOffer.View.Customizers.DynamicAssets;
using BRITEVEX.RollingOffer.API;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.FeatureOffer.Presenter.FeatureOfferPopup
{
    public class FeatureOfferRollingOfferPopupPresenter : FeatureOfferPopupPresenterBase<View.FeatureOfferRollingOfferPopup>
    {
        private readonly IRollingOfferViewConfigurator _viewConfigurator;

        public FeatureOfferRollingOfferPopupPresenter(PresenterParameters parameters, FeatureOfferModel featureOfferModel, IFeatureOfferBenefitIndicationHolderCustomizer featureOfferBenefitIndicationHolderCustomizer, IEnumerable<IFeatureOfferDynamicAssetsCustomizer> featureDynamicAssetsCustomizers, IRollingOfferViewConfigurator viewConfigurator)
            : base(parameters, featureOfferModel, featureOfferBenefitIndicationHolderCustomizer, featureDynamicAssetsCustomizers, nameof(FeatureOfferRollingOfferPopupPresenter))
        {
            _viewConfigurator = viewConfigurator;
        }

        public override void SetViewComponents()
        {
            var viewConfig = _viewConfigurator.GetViewConfig();

            // CardsQuantity must not exceed the length of the view config or the number of card
            // holders in the template, because both are indexed by cardIndex.
            for (int cardIndex = 0; cardIndex < _viewConfigurator.CardsQuantity; cardIndex++)
            {
                var cardModel = FeatureOfferModel.CardHolderModels[cardIndex].Cards[0];
                var cardViewType = viewConfig[cardIndex];

                var optionModel = cardModel.Options[0];
                // The main benefit is always read as coins data here, and that data is
                // dereferenced only in the Future and Collected branches.
                var mainBenefitDataModel = optionModel.MainBenefits[0].GetBenefitData<PaymentPageTemplateBenefitDataCoinsModel>();

                View.SetCardBenefitBox(cardModel, cardIndex);

                // A view type outside these three cases sets no amounts or marks, but the card
                // still gets its benefit box and buy button.
                switch (cardViewType)
                {
                    case RollingOfferOptionViewType.Future:
                    {
                        View.SetCardNowText(mainBenefitDataModel.Amount, cardIndex);
                        View.SetCardWasText(mainBenefitDataModel.WasAmount, cardIndex);

                        break;
                    }

                    case RollingOfferOptionViewType.Collected:
                    {
                        View.SetCardNowText(mainBenefitDataModel.Amount, cardIndex);
                        View.SetCardWasText(mainBenefitDataModel.WasAmount, cardIndex);
                        View.MarkCardAsClaimed(cardIndex);

                        break;
                    }

                    case RollingOfferOptionViewType.Locked:
                    {
                        View.MarkCardAsLocked(cardIndex);
                        break;
                    }
                }

                View.SetCardBuyButton(optionModel, cardViewType, cardIndex);
            }

            // Tests the whole view config, not only the first CardsQuantity entries; an empty
            // config makes All return true.
            View.CustomizeTitle(viewConfig.All(c => c == RollingOfferOptionViewType.Collected));
        }
    }
}
