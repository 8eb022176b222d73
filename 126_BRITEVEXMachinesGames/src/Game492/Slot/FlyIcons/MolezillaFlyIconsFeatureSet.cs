/*
 * Defines the fly-coin feature. A detector fires on the given icon ids on the reels, and a data
 * builder collects those icons through a custom position provider. An action source animates a
 * reference object loaded from one scene path, and that same path is the only one given to the
 * resource monitor.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.ActionSources.FlyReferenceRenderObject;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game492.Slot.FlyIcons
{
    public class MolezillaFlyIconsFeatureSet : FeatureSetBase
    {
        /// <summary>
        /// Used by both the action source and the resource monitor, so changing it changes both.
        /// </summary>
        private const string FlyReferenceObjectPath = "slot/popups/FlyIcon/scene.object";

        /// <summary>
        /// The same array instance is shared by the detector and the data builder.
        /// </summary>
        private readonly int[] _socialIconsIds;

        public MolezillaFlyIconsFeatureSet(int[] socialIconsIds) => _socialIconsIds = socialIconsIds;

        public override string Id => "FlyCoinFeature";

        protected override FeatureDetectorBase CreateFeatureDetector() => new ReelsIconIndexFeatureDetector(_socialIconsIds);

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder() =>
            new FlyIconDataBuilder(_socialIconsIds, new CustomReelLinePositionIconInfoProvider());

        protected override FeatureActionSourceBase CreateFeatureActionSource() => new FlyRenderReferenceObjectActionSource(FlyReferenceObjectPath, -1);

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor(new[] { FlyReferenceObjectPath });
        }
    }
}
