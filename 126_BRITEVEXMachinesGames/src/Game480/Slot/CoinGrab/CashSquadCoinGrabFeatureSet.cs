/*
 * Builds the coin-grab feature from game-specific parts: a data builder fed with this game's
 * jackpot, big-icon and personal-jackpot constants, a game-specific action source, and a detector
 * that joins the base-game coin-grab check with an end-of-respin check.
 */
using BRITEVEX.Machines.Games.Game480.Slot.CoinGrab.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;

namespace BRITEVEX.Machines.Games.Game480.Slot.CoinGrab
{
    public class CashSquadCoinGrabFeatureSet : CoinsGrabFeatureSet
    {
        public CashSquadCoinGrabFeatureSet()
            : base(false)
        {
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new CashSquadCoinGrabFeatureDataBuilder(
                CashSquadConstants.IconIndexFastCashJackpots,
                CashSquadConstants.BigIconsIndexes,
                CashSquadConstants.BigIconPositionInViewReel,
                CashSquadConstants.PersonalJackpotKeysByMachineId);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new CashSquadCoinGrabFeatureActionSource();
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            // The end-respin detector receives FeatureActualRespinDetectorCommandFactory, so each
            // response's respin check goes through FeatureActualRespinDetectorCommand.
            return
                new CompositeFeatureDetector(
                    new CoinsGrabBaseGameFeatureDetector(),
                    new CoinsGrabEndRespinFeatureDetector(
                        new FeatureActualRespinDetectorCommandFactory()));
        }
    }
}
