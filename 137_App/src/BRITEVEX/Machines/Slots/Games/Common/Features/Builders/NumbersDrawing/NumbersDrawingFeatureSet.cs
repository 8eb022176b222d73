// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing.NumbersDrawingFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing
{
    public partial class NumbersDrawingFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        /// <summary>
        /// Each of these four factories returns null, the default, unless a derived set overrides
        /// it to supply the action source, data builder, detector or resource monitor.
        /// </summary>
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBase CreateFeatureActionSource() => default;
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase CreateFeatureDataBuilder() => default;
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase CreateFeatureDetector() => default;
        /// <summary>
        /// Being protected virtual, each can be overridden on its own, so a derived set may replace
        /// some of the four and leave the others returning null.
        /// </summary>
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureResourceMonitorBase CreateFeatureResourceMonitor() => default;
    }
}
