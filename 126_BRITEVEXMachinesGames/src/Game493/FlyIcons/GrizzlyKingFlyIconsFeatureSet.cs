/*
 * Declares the fly-coin feature. It is detected by the fly icon ids in GrizzlyKingConstants, its
 * data is built from those same ids with a custom reel position provider, and it is played as a
 * fly-icons sequence. That sequence needs the FlyIcon popup scene, which the resource monitor
 * tracks.
 */
namespace BRITEVEX.Machines.Games.Game493.FlyIcons
{
    using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
    using BRITEVEX.Machines.Slots.Games.Common.Features.ActionSources.FlyIconsSequence;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons;
    using Slots.Games.Common.Features.CompositeIconsFeatures;
    using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

    public class GrizzlyKingFlyIconsFeatureSet : FeatureSetBase
    {
        public override string Id => "FlyCoinFeature";

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new IconsDetector(GrizzlyKingConstants.FlyIconIds);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new FlyIconDataBuilder(GrizzlyKingConstants.FlyIconIds, new CustomReelLinePositionIconInfoProvider());
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            // Icon names are formed from the "fly_{0}" format, and "colect" is passed as the
            // animation name exactly as spelled. The delay and flying-time values go to the action
            // source as given.
            return new FlyIconsSequenceActionSource(
                17,
                iconIdSuffix: "fly_{0}",
                iconPinName: "pin_flyIcon",
                animationName: "colect",
                delayBeforeFlyingStarted: 450,
                standardFlyingTime: 95);
        }


        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor("slot/popups/FlyIcon/scene.object");
        }
    }
}
