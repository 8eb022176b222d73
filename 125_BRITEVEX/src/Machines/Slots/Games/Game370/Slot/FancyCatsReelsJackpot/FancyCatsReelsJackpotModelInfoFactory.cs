/*
 * Adapts jackpot model info to this game: whether a spin collects a jackpot is read from the spin
 * response's feature triggers, and the previous prize pool starts from either the fixed reset
 * table or the jackpot's seed.
 */
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.DtoBuilder;

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot.FancyCatsReelsJackpot
{
    class FancyCatsReelsJackpotModelInfoFactory : ReelsJackpotModelInfoFactory
    {
        protected override double GetMultiplier(int jackpotId, IStartGameConfig startGameConfig, BetManager betManager)
        {
            //multiplier isn't used in the calculations
            return -1;
        }
        protected override bool IsCollectingJackpot(int jackpotId, SpinResponseEx responseEx)
        {
            // True when any trigger passes every filter in turn: target type USER, win type
            // Progressive_Jackpot, the old trigger-type mapping, and a PROGRESSIVE_FEATURE trigger
            // for this jackpot id.
            return responseEx.FeaturesTrigger
                .AsEnumerable()
                .ByTargetType("USER")
                .ByWinType(FeaturesType.Progressive_Jackpot)
                .GetFeatureTriggerWhereWinTypeIsTriggerTypeOld(responseEx.FeaturesTrigger, FeatureTypeConverter)
                .ByTrigger("PROGRESSIVE_FEATURE", jackpotId)
                .FirstOrDefault() != null;
        }

        protected override double GetPreviousPrizePool(
            int jackpotId, 
            IStartGameConfig startGameConfig, 
            SpinResponseEx spinResponseEx, 
            BetManager betManager, 
            IReelsJackpotPrizePoolCalculator prizePoolCalculator)
        {
            // A collecting spin starts from this id's reset value; any other spin uses the seed
            // reported for the jackpot.
            double seed = IsCollectingJackpot(jackpotId, spinResponseEx)
                ? FancyCatsConstants.JackpotResetedValues[jackpotId]
                : GetJackpotSeed(jackpotId, spinResponseEx);

            double multiplier = GetMultiplier(jackpotId, startGameConfig, betManager);

            // With the game's own calculator, which SlotComponents370 installs, only the seed
            // matters: a seed of 12500.6 gives 12501 whatever the total bet or the -1 multiplier.
            double prevPrizePool = prizePoolCalculator.CalculatePrizePool(seed, betManager.TotalBet, multiplier, 1);

            return prevPrizePool;
        }
    }
}
