/*
 * Routes each payment page benefit to the indication customizer registered for its SKU, so a
 * single holder view can show any mix of benefits. Customizers are indexed once, in the
 * constructor. A benefit whose SKU has no customizer is logged as a warning and skipped, and the
 * remaining benefits are still customized.
 */
namespace BRITEVEX.FeatureOffer.View.Customizers.BenefitIndication {
  using System.Collections.Generic;
  using System.Linq;
  using PaymentPageTemplate.API.Model.Benefits;
  using BRITEVEX.Shared.Benefits;
  using SF.Common.Model;
  using SF.Common.Utils;
  using XLog;

  public class FeatureOfferBenefitIndicationHolderCustomizer : IFeatureOfferBenefitIndicationHolderCustomizer {
    private readonly Dictionary<SkuId, IFeatureOfferBenefitIndicationCustomizer> _benefitIndicationCustomizers;

    private static readonly Logger Log = LogManager.Default.GetLogger("FeatureOfferBenefitIndicationHolderCustomizer");

    public FeatureOfferBenefitIndicationHolderCustomizer(IFeatureOfferBenefitIndicationCustomizer[] benefitIndicationCustomizers) {
      // ToDictionary throws ArgumentException if two customizers report the same SupportedSku, so
      // each SKU can have only one customizer.
      _benefitIndicationCustomizers = benefitIndicationCustomizers.ToDictionary(c => c.SupportedSku, c => c);
    }

    public void Customize(IEnumerable<PaymentPageTemplateBenefitModel> benefitModels, IFeatureOfferBenefitIndicationHolderView view) {
      benefitModels.Each(b => CustomizeBenefitIndication(b, view));
    }

    private void CustomizeBenefitIndication(PaymentPageTemplateBenefitModel benefitModel, IFeatureOfferBenefitIndicationHolderView view) {
      if (_benefitIndicationCustomizers.TryGetValue(benefitModel.SkuId, out var benefitIndicationCustomizer)) {
        benefitIndicationCustomizer.Customize(benefitModel, view);
      } else {
        Log.Warn($"No customizer found for benefit with SKU {benefitModel.SkuId}");
      }
    }
  }
}
