/*
 * Plugs this game's coins-grab action source and data builder into the common feature set. The
 * data builder gets the game's icon-to-jackpot map and its personal jackpot key config.
 */
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;

namespace BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab
{
    public class MolezillaCoinsGrabFeatureSet : CoinsGrabFeatureSet
    {
        public MolezillaCoinsGrabFeatureSet() : base(false) { }

        protected override FeatureActionSourceBase CreateFeatureActionSource() => new MolezillaCoinsGrabFeatureActionSource();

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder() =>
            new MolezillaCoinsGrabFeatureDataBuilder(MolezillaConstants.IconIndexFastCashJackpots, MolezillaConstants.PersonalJackpotKeysByMachineId);
    }
}
