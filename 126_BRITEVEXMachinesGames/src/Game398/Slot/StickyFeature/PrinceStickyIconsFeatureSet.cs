/*
 * Sticky-icons feature set that restricts the base detection to free spins. It hands the Prince
 * action source the shared multiplier map and registers the sticky wild scene as the one resource
 * to monitor.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game398.Slot.StickyFeature
{
    internal class PrinceStickyIconsFeatureSet : StickyIconsFeatureSet
    {
        /// <summary>
        /// The same dictionary instance goes to every action source created, so later changes to it
        /// are seen there.
        /// </summary>
        protected readonly Dictionary<int, int> MultiplierMap;

        public PrinceStickyIconsFeatureSet(Dictionary<int, int> multiplierMap)
        {
            MultiplierMap = multiplierMap;
        }

        /// <summary>
        /// The feature runs when the base detector matches together with any of the three free
        /// spin detectors, so on every spin of a free spins round.
        /// </summary>
        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new CompositeFeatureDetector(new FeatureDetectorBase[]
            {
                base.CreateFeatureDetector(),
                new CompositeFeatureDetector(new FeatureDetectorBase[]
                {
                    new IsFirstFreeSpinFeatureDetector(),
                    new IsFreeSpinsFeatureDetector(),
                    new IsLastFreeSpinFeatureDetector()
                }, ConditionMode.Or)
            }, ConditionMode.And);
        }

        /// <summary>
        /// A new action source per call. WithMultiplierPattern is not called here, so labels keep
        /// the default "{0}" pattern.
        /// </summary>
        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new PrinceStickyIconsFeatureActionSource(MultiplierMap);
        }

        /// <summary>
        /// This path must match the one the action source passes to GetResourceReferenceByPath, or
        /// its scene lookups will not refer to the monitored resource.
        /// </summary>
        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor(new[]
            {
                "slot/popups/StickyWild/scene.object"
            });
        }
    }
}
