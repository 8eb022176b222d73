/*
 * Reuses the decoy offer dynamic assets customization unchanged and only reports ShinyDecoyOffer
 * as its FeatureType. The constructor passes both services straight to the decoy base.
 */
namespace BRITEVEX.FeatureOffer.View.Customizers.DynamicAssets {
  using JetBrains.Annotations;
  using BRITEVEX.AutofacExtensions.Factories;
  using BRITEVEX.DynamicAssets.API;
  using BRITEVEX.FeatureOffer.API;
  using BRITEVEX.FeatureOffer.Interfaces;

  public class FeatureOfferShinyDecoyOfferDynamicAssetsCustomizer : FeatureOfferDecoyOfferDynamicAssetsCustomizer {
    public override FeatureOfferType FeatureType => FeatureOfferType.ShinyDecoyOffer;

    public FeatureOfferShinyDecoyOfferDynamicAssetsCustomizer(
      [NotNull] IDynamicAssetsService dynamicAssetsService,
      [NotNull] ICommandFactory commandFactory) : base(dynamicAssetsService, commandFactory) { }
  }
}
