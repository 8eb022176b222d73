/*
 * Checks that server models match the wheel layout the saga jackpot expects. The first communal
 * jackpot must have exactly three prize pools, and the mini-game model must have four circles
 * whose wedge counts are 16, 12, 8 and 1 in order.
 */
using System.Linq;
using BRITEVEX.CommunalJackpot.API.Model;

namespace BRITEVEX.SagaJackpot
{
    public static class SagaJackpotValidator
    {
        public static bool IsJackpotModelValidForSagaJackpot(CommunalJackpotInfoModel communalJackpotInfo)
        {
            // Only the first jackpot is checked; a null model, a null list or an empty list all
            // yield false.
            var mainJackpot = communalJackpotInfo?.Jackpots?.FirstOrDefault();

            if (mainJackpot == null)
                return false;

            return mainJackpot.PrizePools.Length == SagaJackpotConfiguration.SupportedPrizePoolsAmount;
        }

        public static bool IsModelValidForSagaJackpot(CommunalJackpotMiniGameInfoModel miniGameModel)
        {
            // A null model makes the left side null, which is unequal to 4, so the method returns
            // false.
            if(miniGameModel?.Circles.Length != SagaJackpotConfiguration.SupportedCirclesAmountOnWheel)
                return false;

            for (int circleId = 0; circleId < SagaJackpotConfiguration.SupportedCirclesAmountOnWheel; circleId++)
            {
                var circle = miniGameModel.Circles[circleId];
                var wedgesAmount = SagaJackpotConfiguration.GetWedgesAmountForWheel(circleId);
                if (circle.Wedges.Length != wedgesAmount)
                    return false;
            }   

            return true;
        }
    }
}
