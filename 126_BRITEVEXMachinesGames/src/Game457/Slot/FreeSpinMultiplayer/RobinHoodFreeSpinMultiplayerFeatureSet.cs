/*
 * Wires the free-spin multiplier feature together by creating its detector, data builder and
 * action source, handing both mode lists to the first two.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;

namespace BRITEVEX.Machines.Games.Game457.Slot.FreeSpinMultiplayer
{
    public class RobinHoodFreeSpinMultiplayerFeatureSet : FeatureSetBase
    {
        protected readonly List<int> DynamicMultiplayerMode;
        protected readonly List<int> StaticMultiplayerMode;

        public RobinHoodFreeSpinMultiplayerFeatureSet(List<int> staticMultiplayerMode, List<int> dynamicMultiplayerMode)
        {
            StaticMultiplayerMode = staticMultiplayerMode;
            DynamicMultiplayerMode = dynamicMultiplayerMode;
        }

        /// <summary>
        /// This id must match the "FreeSpinMultiplayerFeature" string the free-spins animation
        /// component uses to query availability and fetch the animate and hide sets.
        /// </summary>
        public override string Id => "FreeSpinMultiplayerFeature";

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new RobinHoodFreeSpinMultiplayerFeatureDetector(StaticMultiplayerMode, DynamicMultiplayerMode);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new RobinHoodFreeSpinMultiplayerDataBuilder(StaticMultiplayerMode, DynamicMultiplayerMode);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new RobinHoodFreeSpinMultiplayerActionSource();
        }
    }
}
