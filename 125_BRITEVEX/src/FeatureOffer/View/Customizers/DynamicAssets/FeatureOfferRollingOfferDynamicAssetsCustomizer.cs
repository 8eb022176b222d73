/*
 * Adds five images to the default dynamic assets customization for RollingOffer views: two titles
 * and three card icons, all loaded from the same dynamic assets id. The returned task finishes
 * once the five image loads and the base customization have all finished.
 */
namespace BRITEVEX.FeatureOffer.View.Customizers.DynamicAssets {
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using System.Threading;
  using System.Threading.Tasks;
  using JetBrains.Annotations;
  using Linq.Extras;
  using BRITEVEX.DynamicAssets.API;
  using BRITEVEX.FeatureOffer.API;
  using BRITEVEX.FeatureOffer.Interfaces;
  using XLog;

  public class FeatureOfferRollingOfferDynamicAssetsCustomizer : FeatureOfferDynamicAssetsDefaultCustomizer {
    private static readonly Logger Log = LogManager.Default.GetLogger("FeatureOfferRollingOfferDynamicAssetsCustomizer");

    public FeatureOfferRollingOfferDynamicAssetsCustomizer([NotNull] IDynamicAssetsService dynamicAssetsService) :
      base(dynamicAssetsService) { }

    public override FeatureOfferType FeatureType => FeatureOfferType.RollingOffer;

    public override Task Customize(
      IFeatureOfferDynamicAssetsCustomizable view,
      string dynamicAssetsId,
      CancellationToken stopToken) {
      // A view without the rolling offer interface gets no customization at all, not even the base
      // one. The call logs an error and completes immediately.
      if (!(view is IFeatureOfferRollingOfferDynamicAssetsCustomizable rollingOfferView)) {
        Log.Error("View should be defined as rolling offer customizable.");

        return Task.CompletedTask;
      }

      // Maps each asset key to the view setter that receives its loaded stream, so adding an image
      // means adding one entry here.
      var mediaAssetsIdActions = new Dictionary<string, System.Action<Stream>> {
        { "defaultTitleUrl", rollingOfferView.SetDefaultTitle },
        { "allClaimedTitleUrl", rollingOfferView.SetAllClaimedTitle },
        { "cardHead0Url", rollingOfferView.SetCardIcon0 },
        { "cardHead1Url", rollingOfferView.SetCardIcon1 },
        { "cardHead2Url", rollingOfferView.SetCardIcon2 }
      };

      var mediaTasks = mediaAssetsIdActions.Select(pair => SetImage(pair.Key, pair.Value, dynamicAssetsId, stopToken));
      var featureTask = base.Customize(view, dynamicAssetsId, stopToken);

      // Select is lazy, so base.Customize starts first. The SetImage calls start only when WhenAll
      // enumerates the sequence.
      return Task.WhenAll(mediaTasks.Append(featureTask));
    }
  }
}
