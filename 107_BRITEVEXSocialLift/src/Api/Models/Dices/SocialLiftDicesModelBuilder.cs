/*
 * Validates a dice response and copies it into the contract dice data. For a null response or any
 * value out of range, it logs an error and returns null.
 */
using SF.Common.Logging;
using BRITEVEX.SocialLift.Api.Dtos.Response.DIces;
using XLog;

namespace BRITEVEX.SocialLift.Api.Models.Dices
{
    public class SocialLiftDicesModelBuilder
    {
        private Logger Log
        {
            get { return LogManager.Default.GetLogger("SocialLiftDicesModelBuilder"); }
        }

        public Contracts.SlotSnakeDicesData Build(SocialLiftDicesDto dto)
        {
            if (dto == null)
            {
                Log.Error(LogCategory.Feature, "Dto is null.");

                return null;
            }

            // The total is checked first, then each die, so the first bad value decides the logged
            // message. For example, a total of 13 with dice of 7 and 6 logs only the total error.
            // Each value is tested only against its own range.
            if (dto.total is < 1 or > 12)
            {
                Log.Error(LogCategory.Feature, "Dice's total value can't be less than 1 or more than 12.");

                return null;
            }
            if (dto.firstDiceResult is < 1 or > 6)
            {
                Log.Error(LogCategory.Feature, "First dice's value can't be less than 1 or more than 6.");

                return null;
            }
            if (dto.secondDiceResult is < 1 or > 6)
            {
                Log.Error(LogCategory.Feature, "Second dice's value can't be less than 1 or more than 6.");

                return null;
            }

            return new Contracts.SlotSnakeDicesData
            {
                firstDiceResult = dto.firstDiceResult,
                secondDiceResult = dto.secondDiceResult,
                total = dto.total    
            };
        }
    }
}
