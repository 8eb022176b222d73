/*
 * Feature set for the wild reel feature across five engines, indexed 0 to 4. It builds one wild
 * reel data builder and one free-spins detector for each engine, wraps each group in its
 * multi-engine counterpart, and registers the animation and static popup scenes as monitored
 * resources. Action sources, which receive both popup paths, are created only for engines 1 to 4,
 * so engine 0 gets data and detection but no wild reel action.
 */
namespace BRITEVEX.Machines.Games.Game477.Slot.WildReel
{
    using System.Collections.Generic;
    using Slots.Games.Common.Features.Abstract;
    using Slots.Games.Common.Features.Builders.MultiEngine;
    using Slots.Games.Common.Features.Detectors;
    using Slots.Games.Common.Features.Detectors.MultiEngine;
    using Slots.Games.Common.Features.Dto.WildReel;
    using Slots.Games.Common.Features.ResourceMonitors;
    using Slots.Games.Common.Features.WildReelFeature;

    /// <inheritdoc />
    public class RubyVsPearlWildReelFeatureSet : FeatureSetBase
    {
        /// <summary>
        /// Loop bound for every per-engine dictionary; changing it changes how many engines get
        /// builders, detectors and action sources.
        /// </summary>
        private const int EngineCount = 5;
        private const string WildReelAnimationPopupPath = "slot/popups/wildReel/scene_anim.object";
        private const string WildReelStaticPopupPath = "slot/popups/wildReel/scene_static.object";

        /// <inheritdoc />
        public override string Id => "Wild Reel";

        /// <inheritdoc />
        public override bool ShouldWriteLog => false;

        /// <inheritdoc />
        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            var engineBuilders = new Dictionary<int, FeatureDataBuilderBase>();
            for (int i = 0; i < EngineCount; i++)
            {
                engineBuilders.Add(i, new RubyVsPearlWildReelDataBuilder(i));
            }

            return new MultiEngineFeatureDataBuilder<WildReelFeatureDto>(engineBuilders);
        }

        /// <inheritdoc />
        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            var engineBuilders = new Dictionary<int, FeatureDetectorBase>();
            for (int i = 0; i < EngineCount; i++)
            {
                engineBuilders.Add(i, new IsFreeSpinsFeatureDetector());
            }

            return new MultiEngineFeatureDetector(engineBuilders);
        }

        /// <inheritdoc />
        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            var engineBuilders = new Dictionary<int, FeatureActionSourceBase>();
            // Starts at 1, unlike the other two loops, so the action source dictionary has no
            // entry for engine 0.
            for (int i = 1; i < EngineCount; i++)
            {
                engineBuilders.Add(i, new WildReelActionSource(i, WildReelAnimationPopupPath, WildReelStaticPopupPath));
            }

            return new MultiEngineFeatureActionSource<WildReelFeatureDto>(engineBuilders);
        }

        /// <inheritdoc />
        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            // The two popup paths given to the action sources are the ones registered here as
            // resources.
            return new SimpleResourceMonitor(
                WildReelAnimationPopupPath,
                WildReelStaticPopupPath);
        }
    }
}
