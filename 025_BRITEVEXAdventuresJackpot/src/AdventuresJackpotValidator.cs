/*
 * Checks that jackpot and mini-game models have the shape the Adventures Jackpot views expect:
 * three prize pools on the first jackpot, and four circles holding 16, 12, 8 and 1 wedges.
 */
namespace BRITEVEX.AdventuresJackpot
{
    using System.Linq;
    using CommunalJackpot.API.Model;

    public static class AdventuresJackpotValidator
    {
        public static bool IsJackpotModelValidForAdventuresJackpot(CommunalJackpotInfoModel communalJackpotInfo)
        {
            // Only the first jackpot in the list is examined; a null model or an empty list yields
            // null here and fails the check.
            var jackpot = communalJackpotInfo?.Jackpots.FirstOrDefault();

            if (jackpot == null)
            {
                return false;
            }

            var prizePools = jackpot.PrizePools;

            return prizePools.Length == 3;
        }

        public static bool IsModelValidForAdventuresJackpot(CommunalJackpotMiniGameInfoModel miniGameModel)
        {
            // A null model makes the left side a null int?, which is not equal to 4, so null also
            // returns false.
            if (miniGameModel?.Circles.Length != AdventuresJackpotConfiguration.SupportedCirclesAmountOnWheel)
            {
                return false;
            }

            for (var circleIndex = 0; circleIndex < AdventuresJackpotConfiguration.SupportedCirclesAmountOnWheel; circleIndex++)
            {
                var currentCircle = miniGameModel.Circles[circleIndex];
                // Each circle's wedge count must match exactly; for example circle 1 needs 12
                // wedges, and 11 or 13 fails the whole model.
                var supportedWedgesAmount = AdventuresJackpotConfiguration.GetWedgesAmountForWheel(circleIndex);

                if (currentCircle.Wedges.Length != supportedWedgesAmount)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
