/*
 * Assembles the last-icon-in-row anticipation feature under a fixed Id. It passes the resource
 * path and sound flag to the action source and the row map to the data builder. It uses the respin
 * detector to decide when the feature runs, and registers the single resource path with a simple
 * resource monitor.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.LastIconInRowAnticipation
{
    class LastIconInRowAnticipationFeatureSet : FeatureSetBase
    {
        private readonly string _resourcePath;
        private readonly Dictionary<int, int[]> _iconsRows;
        private readonly bool _playSoundOnlyWhenAppears;

        /// <summary>
        /// With playSoundOnlyWhenAppears left false, the sound starts whenever a highlight is shown
        /// and the sound is stopped, not only on a first appearance.
        /// </summary>
        public LastIconInRowAnticipationFeatureSet(string resourcePath, Dictionary<int, int[]> iconsRows, bool playSoundOnlyWhenAppears = false)
        {
            _resourcePath = resourcePath;
            _iconsRows = iconsRows;
            _playSoundOnlyWhenAppears = playSoundOnlyWhenAppears;
        }

        public override string Id => "LastIconInRowAnticipationFeature";

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new LastIconInRowAnticipationActionSource(_resourcePath, _playSoundOnlyWhenAppears);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new LastIconInRowAnticipationDataBuilder(_iconsRows);
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new RespinFeatureDetector(new FeatureRespinDetectorCommandFactory());
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor(new[] { _resourcePath });
        }
    }
}
