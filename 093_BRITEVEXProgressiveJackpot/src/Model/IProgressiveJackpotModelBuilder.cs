/*
 * Declares how a progress DTO and its jackpot id are turned into the progress model.
 */
using BRITEVEX.ProgressiveJackpot.API.Model;
using BRITEVEX.ProgressiveJackpot.Model.Dto;

namespace BRITEVEX.ProgressiveJackpot.Model
{
    public interface IProgressiveJackpotModelBuilder
    {
        ProgressiveJackpotProgressModel Build(ProgressiveJackpotProgressDto dto, string jackpotId);
    }
}
