/*
 * Configures the coin-grab feature for this game: the base set is built with false, and its data
 * builder and action source are replaced with the game's versions, the latter given the
 * delayed-jackpot flag.
 */
using BRITEVEX.Machines.Games.Game487.Slot.ChainReaction;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;

namespace BRITEVEX.Machines.Games.Game487.Slot.CoinGrab
{
    public class HappyLionCrackItCoinsGrabFeatureSet : CoinsGrabFeatureSet
    {
        private readonly bool _isJackpotDelayed;
        /// <summary>
        /// The flag is only stored here and passed on when the action source is created.
        /// </summary>
        internal HappyLionCrackItCoinsGrabFeatureSet(bool isJackpotDelayed = false) : base(false)
        {
            _isJackpotDelayed = isJackpotDelayed;
        }
        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new HappyLionCrackItCoinsGrabFeatureDataBuilder(HappyLionCrackItConstants.IconIndexFastCashJackpots);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new HappyLionCrackItCoinsGrabFeatureActionSource(_isJackpotDelayed);
        }
    }
}
