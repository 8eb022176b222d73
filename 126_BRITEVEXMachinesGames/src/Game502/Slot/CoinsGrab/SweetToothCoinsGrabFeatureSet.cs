/*
 * Wires the Sweet Tooth coins grab feature into the shared CoinsGrabFeatureSet by overriding its
 * factory methods for the action source, the detector and the data builder. The isJackpotDelayed
 * flag only reaches the base, and the action source is always created with false.
 */
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Implementations;

namespace BRITEVEX.Machines.Games.Game502.Slot.CoinsGrab
{
    internal class SweetToothCoinsGrabFeatureSet : CoinsGrabFeatureSet
    {
        public SweetToothCoinsGrabFeatureSet(bool isJackpotDelayed) : base(isJackpotDelayed)
        {
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new SweetToothCoinsGrabFeatureActionSource(false);
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            var factory = new FeatureRespinDetectorCommandFactory();

            // Combines a base-game detector, SweetToothCoinsGrabFeatureDetector for the first
            // respin and SweetToothEndRespinFeatureDetector for a respin that leads to a bonus
            // game. Only the last of these receives the respin command factory.
            var detector = new CompositeFeatureDetector(new CoinsGrabBaseGameFeatureDetector(),
                                                        new SweetToothCoinsGrabFeatureDetector(),
                                                        new SweetToothEndRespinFeatureDetector(factory));
            return detector;
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new SweetToothCoinCrabDataBuilder(CashSlotConstants.IconIndexFastCashJackpots);
        }
    }
}
