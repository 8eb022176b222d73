/*
 * Assembles the coin-grab feature from its parts. These are the custom action source and a data
 * builder fed with the configured icon-to-jackpot mapping and personal jackpot keys. The last part
 * is a detector pairing the base-game coin-grab check with the respin check.
 */
using BRITEVEX.Machines.Games.Game518.Slot.CoinsGrab.Popups;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;

namespace BRITEVEX.Machines.Games.Game518.Slot.CoinsGrab
{
    public class WitchinWinsCoinsGrabFeatureSet : CoinsGrabFeatureSet
    {
        private ISlotComponents518Configuration _configuration;
        
        public WitchinWinsCoinsGrabFeatureSet(ISlotComponents518Configuration configuration) : base(false)
        {
            _configuration = configuration;
        }
        
        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new WitchinWinsCoinsGrabFeatureActionSource();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new PersonalJackpotsCoinsGrabFeatureDataBuilder(
                _configuration.IconIndexFastCashJackpots,
                _configuration.PersonalJackpotKeysByMachineId);
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            // The respin detector adds detection while a respin is pending or on the last respin,
            // alongside the base-game check.
            return new CompositeFeatureDetector(
                new CoinsGrabBaseGameFeatureDetector(),
                new WitchinWinsRespinFeatureDetector()
            );
        }
    }
}
