/*
 * Keeps the base coin-grab wiring but swaps in the obsolete data builder; its detector is the same
 * any-of composite that the base builds. The implicit constructor takes the base default, so the
 * jackpot-delayed flag is false.
 */
using System;

using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Implementations;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.Obsolete
{
    [Obsolete("use CoinsGrabFeatureSet instead. Used old detector")]
    internal class CoinsGrabFeatureSetOld : CoinsGrabFeatureSet
    {
        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new CoinsGrabFeatureDataBuilderOld();
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new CompositeFeatureDetector(new FeatureDetectorBase[]
                {
                    new CoinsGrabBaseGameFeatureDetector(),
                    new CoinsGrabEndRespinFeatureDetector(new FeatureRespinDetectorCommandFactory())
                },
                ConditionMode.AnyReturnsTrue);
        }
    }
}
