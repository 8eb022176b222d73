/*
 * Sets up the coin fly feature under the id "FlyCoinFeature". The detector and the data builder
 * both use the coin icon ids, and the action source and the resource monitor share one popup scene
 * path.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game491.Slot.FlyIcons
{
    class BaccaratFlyIconsFeatureSet : FeatureSetBase
    {
        public override string Id => "FlyCoinFeature";
        protected override FeatureDetectorBase CreateFeatureDetector() =>
            new IconsDetector(BaccaratConstants.CoinIconsIds);
        protected override FeatureDataBuilderBase CreateFeatureDataBuilder() =>
            new FlyIconDataBuilder(BaccaratConstants.CoinIconsIds, new CustomReelLinePositionIconInfoProvider());
        /// <summary>
        /// The -1 is passed explicitly and equals the constructor's default.
        /// </summary>
        protected override FeatureActionSourceBase CreateFeatureActionSource() =>
            new BaccaratFlyIconsActionSource("slot/popups/FlyIcon/scene.object", -1);
        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor() =>
            new SimpleResourceMonitor("slot/popups/FlyIcon/scene.object");
    }
}
