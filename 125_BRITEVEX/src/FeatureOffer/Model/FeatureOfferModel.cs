/*
 * Holds one feature offer. The constructor copies the trigger and type from the offer data, stores
 * the payment and display settings, and keeps the payment page template private. Accessors read
 * parts of that template and first compare it by reference with PaymentPageTemplateModel.Empty; on
 * a match they return an empty value instead of throwing, and PaymentOption and PaymentBenefits
 * also log an error. A transaction source stored in the data wins over the constructor argument
 * unless it is -1. GetData casts the stored data to a subtype the caller names.
 */
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.Payments.API.Model;
using System;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using XLog;
using Monosyne.Ext;
using Core.Utils;

namespace BRITEVEX.FeatureOffer.Model
{
    public class FeatureOfferModel
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(FeatureOfferModel));

        #region Data

        /// <summary>
        /// Placeholder offer built from Invalid and -1 values with the empty template, so
        /// PaymentOption, PaymentBenefits, DynamicUi and CardHolderModels all take their empty
        /// fallbacks; its data source is -1, so TransactionSourceType comes out as Unknown.
        /// </summary>
        public static readonly FeatureOfferModel Empty = new FeatureOfferModel(new FeatureOfferData(FeatureOfferTrigger.Invalid, FeatureOfferType.Default, -1, FeatureOfferDisplayType.Default, "", -1L),
            PaymentType.Undefined, PaymentPageType.Invalid, TransactionSourceType.Unknown, PaymentPageTemplateModel.Empty, FeatureOfferResourcesParameters.Empty, FeatureOfferDisplayType.Default);

        #endregion

        public readonly FeatureOfferTrigger Trigger;
        public readonly FeatureOfferType OfferType;
        public readonly PaymentType PaymentType;
        public readonly PaymentPageType PaymentPageType;
        public readonly TransactionSourceType TransactionSourceType;
        public readonly FeatureOfferResourcesParameters ResourcesData;
        public readonly FeatureOfferDisplayType DisplayType;

        private readonly PaymentPageTemplateModel _pageTemplateTemplateModel;
        private readonly FeatureOfferData _data;

        #region Code

        public FeatureOfferModel(FeatureOfferData data, PaymentType paymentType, PaymentPageType paymentPageType, TransactionSourceType transactionSourceType, PaymentPageTemplateModel paymentPageTemplate, FeatureOfferResourcesParameters resourcesData, FeatureOfferDisplayType displayType)
        {
            Trigger = data.Trigger;
            OfferType = data.Type;
            PaymentType = paymentType;
            PaymentPageType = paymentPageType;
            // -1 in the data means unset, and the argument is used instead; any other value is
            // narrowed from long to int and cast to the enum, e.g. 3L becomes
            // (TransactionSourceType)3.
            TransactionSourceType = (data.TransactionSourceType != -1L ? (TransactionSourceType)(int)data.TransactionSourceType : transactionSourceType);
            _data = data;
            _pageTemplateTemplateModel = paymentPageTemplate;
            ResourcesData = resourcesData;
	        DisplayType = displayType;
        }

        /// <summary>
        /// Explicit class cast of the stored data: it throws InvalidCastException if the data is
        /// not an instance of TData.
        /// </summary>
        public TData GetData<TData>() where TData : FeatureOfferData
        {
            return (TData) _data;
        }

        /// <summary>
        /// Searches only the first card of each card holder and returns the first option whose id
        /// matches, or Empty if none does; there is no Empty-template guard here, and each card
        /// holder must have at least one card because Cards[0] is read unchecked.
        /// </summary>
        public PaymentPageTemplateOptionModel GetPaymentOptionById(int optionId)
        {
            foreach (var paymentPageTemplateCardHolderModel in _pageTemplateTemplateModel.CardHolders)
            {
                foreach (var paymentPageTemplateOptionModel in paymentPageTemplateCardHolderModel.Cards[0].Options)
                {
                    if (paymentPageTemplateOptionModel.OptionId == optionId)
                    {
                        return paymentPageTemplateOptionModel;
                    }
                }
            }

            return PaymentPageTemplateOptionModel.Empty;
        }

        public PaymentPageTemplateOptionModel PaymentOption
        {
            get
            {
                // Short-circuit order ensures that each [0] index read below exists once the
                // checks before it pass: holders, then the first holder's cards, then that card's
                // options.
                if (_pageTemplateTemplateModel == PaymentPageTemplateModel.Empty ||
                    _pageTemplateTemplateModel.CardHolders.IsNullOrEmpty() ||
                    _pageTemplateTemplateModel.CardHolders[0].Cards.IsNullOrEmpty() ||
                    _pageTemplateTemplateModel.CardHolders[0].Cards[0].Options.IsNullOrEmpty())
                {
                    Log.Error("Can not get PaymentOption, _pageTemplateTemplateModel Invalid!");

                    return PaymentPageTemplateOptionModel.Empty;
                }
                
                return _pageTemplateTemplateModel.CardHolders[0].Cards[0].Options[0];
            }
        }

        public PaymentPageTemplateBenefitModel[] PaymentBenefits
        {
            get
            {
                // Options are not checked here because only the first card's Benefits array is
                // returned, and that array is passed back as is.
                if (_pageTemplateTemplateModel == PaymentPageTemplateModel.Empty ||
                    _pageTemplateTemplateModel.CardHolders.IsNullOrEmpty() ||
                    _pageTemplateTemplateModel.CardHolders[0].Cards.IsNullOrEmpty())
                {
                    Log.Error("Can not get PaymentBenefits, _pageTemplateTemplateModel Invalid!");

                    return Array<PaymentPageTemplateBenefitModel>.Empty;
                }
                
                return _pageTemplateTemplateModel.CardHolders[0].Cards[0].Benefits;
            }
        }

        public PaymentPageTemplateDynamicUiModel DynamicUi
        {
            get
            {
                // No error is logged on this path; an empty template simply means no dynamic UI,
                // which CustomizeDynamicAssets in the presenter base uses to skip customizing.
                if (_pageTemplateTemplateModel != PaymentPageTemplateModel.Empty)
                {
                    return _pageTemplateTemplateModel.DynamicUi;
                }

                return PaymentPageTemplateDynamicUiModel.Empty;
            }
        }

        public PaymentPageTemplateCardHolderModel[] CardHolderModels
        {
            get
            {
                // The template's own array is returned, and callers index into it directly: the
                // factory's decoy check reads its Length, and the double and rolling presenters
                // read entries by card index.
                if (_pageTemplateTemplateModel != PaymentPageTemplateModel.Empty)
                {
                    return _pageTemplateTemplateModel.CardHolders;
                }

                return Array<PaymentPageTemplateCardHolderModel>.Empty;
            }
        }

        #endregion
    }
}
