// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.ReelsJackpotModelInfoFactory, the default
// reels jackpot info factory; 370's factory overrides its steps (multiplier, collecting, previous prize pool).
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.DtoBuilder;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;

namespace BRITEVEX.Machines.Networking.Model
{
    public class ReelsJackpotModelInfoFactory : IReelsJackpotModelInfoFactory
    {
        // The feature type map subclasses read triggers by (370's collecting check), as the feature builders make it.
        protected IFeatureTypeConverter FeatureTypeConverter { get; } = new FeatureTypeConverter(CommonConstants.FeatureType.TypeMap);

        public ReelsJackpotModelInfo CreateJackpotModelInfo(
            int jackpotId,
            IStartGameConfig startGameConfig,
            SpinResponseEx currentResponse,
            SpinResponseEx previousResponse,
            BetManager betManager,
            IReelsJackpotPrizePoolCalculator prizePoolCalculator)
        {
            double previousPrizePool = previousResponse != null
                ? GetPreviousPrizePool(jackpotId, startGameConfig, previousResponse, betManager, prizePoolCalculator)
                : 0;
            return new ReelsJackpotModelInfo(
                jackpotId,
                GetJackpotSeed(jackpotId, currentResponse),
                GetMultiplier(jackpotId, startGameConfig, betManager),
                previousPrizePool,
                IsCollectingJackpot(jackpotId, currentResponse),
                IsVisible(jackpotId));
        }

        // Guessed: no caller shows where the seed stands in the response; the server's seed is not in the response
        // model this program holds, so no seed.
        public virtual int GetJackpotSeed(int jackpotId, SpinResponseEx spinResponseEx) => 0;

        // Guessed: the plain factory leaves the total bet unscaled.
        protected virtual double GetMultiplier(int jackpotId, IStartGameConfig startGameConfig, BetManager betManager) => 1;

        protected virtual double GetPreviousPrizePool(int jackpotId, IStartGameConfig startGameConfig, SpinResponseEx spinResponseEx, BetManager betManager, IReelsJackpotPrizePoolCalculator prizePoolCalculator)
        {
            double seed = GetJackpotSeed(jackpotId, spinResponseEx);
            double multiplier = GetMultiplier(jackpotId, startGameConfig, betManager);
            return prizePoolCalculator.CalculatePrizePool(seed, betManager.TotalBet, multiplier, 1);
        }

        // Guessed: the plain factory sees no jackpot collected (370 reads its progressive trigger).
        protected virtual bool IsCollectingJackpot(int jackpotId, SpinResponseEx responseEx) => false;

        protected virtual bool IsVisible(int jackpotId) => true;
    }
}
