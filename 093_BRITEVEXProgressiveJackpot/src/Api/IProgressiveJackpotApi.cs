/*
 * Declares the asynchronous call that fetches progress data for one jackpot id.
 */
using System.Threading.Tasks;
using BRITEVEX.ProgressiveJackpot.Model.Dto;

namespace BRITEVEX.ProgressiveJackpot.Api
{
    public interface IProgressiveJackpotApi
    {
        Task<ProgressiveJackpotProgressDto> GetProgress(string jackpotId);
    }
}
