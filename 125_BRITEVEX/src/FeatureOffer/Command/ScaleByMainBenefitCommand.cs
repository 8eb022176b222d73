    /*
     * Stretches a container vertically to fit the option's main benefits. Jar-currency options
     * always get the large factor and stop there. Other options get the medium factor only when
     * they have journey main benefits and neither coins nor second-currency main benefits. Any
     * other mix leaves the scale unchanged.
     */
    using PaymentPageTemplate.API.Model;
    using PaymentPageTemplate.API.Model.Benefits;
    using BRITEVEX.Payments.API.Model;
    using Monosyne.Scene.V3;
    using Monosyne.Ext;

    namespace BRITEVEX.FeatureOffer.Command
    {
        public class ScaleByMainBenefitCommand
        {
            /// <summary>
            /// These factors multiply the current ScaleY instead of setting it, so running Execute
            /// twice on one Jar container compounds: 1.0 becomes about 2.336 and then about 5.455.
            /// </summary>
            private const float LargeScaleY = 2.3355706f;
            private const float MediumScaleY = 1.47651f;

            public void Execute(PaymentPageTemplateOptionModel optionModel, ContainerNode container)
            {
                if (optionModel.CurrencyId == CurrencyId.Jar)
                {
                    container.TransformModel.ScaleY *= LargeScaleY;
                    return;
                }

                var mainBenefits = optionModel.GetMainBenefits<PaymentPageTemplateBenefitDataJourneyModel>();
                var mainMultipliersBenefits = optionModel.GetMainBenefits<PaymentPageTemplateBenefitDataCoinsModel>();
                var mainSpinsBenefits = optionModel.GetMainBenefits<PaymentPageTemplateBenefitDataSecondCurrencyModel>();
                var hasJourneys = mainBenefits.IsNullOrEmpty() == false;
                var hasMultipliers = mainMultipliersBenefits.IsNullOrEmpty() == false;
                var hasSpins = mainSpinsBenefits.IsNullOrEmpty() == false;

                if (hasJourneys && !hasMultipliers && !hasSpins)
                {
                    container.TransformModel.ScaleY *= MediumScaleY;
                }
            }
        }
    }
