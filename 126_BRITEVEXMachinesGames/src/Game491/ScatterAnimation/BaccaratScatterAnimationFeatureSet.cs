/*
 * Wires the numbers-drawing feature into this game by supplying its four parts: a detector keyed
 * on the game's scatter icon ids, a data builder, the custom action source from the next file, and
 * a resource monitor for the number-drawing popup scene.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game491.ScatterAnimation
{
    class BaccaratScatterAnimationFeatureSet : NumbersDrawingFeatureSet
    {
        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new BaccaratScatterAnimationsActionSource();
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor("slot/popups/numberDrawing/scene.object");
        }

        protected override FeatureDetectorBase CreateFeatureDetector() => new ReelsIconIndexFeatureDetector(BaccaratConstants.ScatterIconsIds);

        /// <summary>
        /// The config passes the numbers 15 and 17, the labels "blue" and "red", and a true flag;
        /// the action source branches on these same two labels.
        /// </summary>
        protected override FeatureDataBuilderBase CreateFeatureDataBuilder() =>
            new NumbersDrawingFeatureDataBuilder(
                new NumbersDrawingFeatureDataBuilderConfig(new[] { 15, 17 }, "blue", "red", true));
    }
}
