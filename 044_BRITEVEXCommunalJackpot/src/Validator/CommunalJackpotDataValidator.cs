/*
 * Checks server DTOs against minimal structural rules. Each method returns false at the first rule
 * that fails and true otherwise. Nested arrays are walked fully, so one bad jackpot, prize pool,
 * circle or wedge rejects the whole payload. Only presence, non-empty arrays and strings, and
 * numeric lower bounds are checked.
 */
using SF.Common.Validation;
using BRITEVEX.CommunalJackpot.Dto;

namespace BRITEVEX.CommunalJackpot.Validator
{
    public class CommunalJackpotDataValidator : ICommunalJackpotDataValidator
    {
        public bool ValidateJackpotInfo(CommunalJackpotInfoDto jackpotInfoDto)
        {
            if (!ValidationRules.CheckNotNull(jackpotInfoDto) 
                || !ValidationRules.CheckArrayNotEmpty(jackpotInfoDto.jackpots))
                return false;

            // Every jackpot needs a non-empty instance id and at least one prize pool. A prize
            // pool with jackpotIndex -1 or amount -0.5 fails, while 0 passes.
            foreach (var jackpot in jackpotInfoDto.jackpots)
            {
                if (!ValidationRules.CheckStringNotEmpty(jackpot.jackpotInstanceId))
                    return false;

                if (!ValidationRules.CheckArrayNotEmpty(jackpot.prizePools))
                    return false;

                foreach (var prizePool in jackpot.prizePools)
                {
                    if (!ValidationRules.CheckIntNotLess(prizePool.jackpotIndex, 0)
                        || !ValidationRules.CheckDoubleNotLess(prizePool.amount, 0d))
                        return false;
                }
            }

            return true;
        }

        public bool ValidateMiniGameInfo(CommunalJackpotMiniGameInfoDto miniGameInfoDto)
        {
            if (!ValidationRules.CheckNotNull(miniGameInfoDto) 
                || !ValidationRules.CheckArrayNotEmpty(miniGameInfoDto.circles))
                return false;

            // Circle ids and wedge ids must not be below 0, and each circle needs wedges. A wedge
            // type only has to be non-empty, not a known type; the converter maps unlisted text to
            // Unknown.
            foreach (var circle in miniGameInfoDto.circles)
            {
                if (!ValidationRules.CheckIntNotLess(circle.circleId, 0)
                    || !ValidationRules.CheckArrayNotEmpty(circle.wedges))
                    return false;

                foreach (var wedge in circle.wedges)
                {
                    if (!ValidationRules.CheckIntNotLess(wedge.id, 0)
                        || !ValidationRules.CheckStringNotEmpty(wedge.type))
                        return false;
                }
            }

            return true;
        }

        public bool ValidateMiniGameResultInfo(CommunalJackpotMiniGameResultDto miniGameResultInfoDto)
        {
            // Only the win circles are checked; prizePools and rewardResponses may be null or
            // empty and still pass.
            if (!ValidationRules.CheckNotNull(miniGameResultInfoDto)
                || !ValidationRules.CheckArrayNotEmpty(miniGameResultInfoDto.circles))
                return false;

            foreach (var winCircle in miniGameResultInfoDto.circles)
            {
                if (!ValidationRules.CheckIntNotLess(winCircle.circleId, 0)
                    || !ValidationRules.CheckIntNotLess(winCircle.wedgeId, 0))
                    return false;
            }

            return true;
        }

        public bool ValidateMiniGameRewardInfo(CommunalJackpotMiniGameRewardDto data)
        {
            // The && short-circuits, so gameId is read only when data is not null.
            return ValidationRules.CheckNotNull(data) && ValidationRules.CheckStringNotEmpty(data.gameId);
        }
    }
}
