using System.Threading.Tasks;
using BRITEVEX.ProgressiveJackpot.API.Model;

namespace BRITEVEX.ProgressiveJackpot.API.Service
{
    /// <summary>
    /// A progressive jackpot's progress (093's ProgressiveJackpotService; 125's blast game asks it).
    /// </summary>
    public interface IProgressiveJackpotService
    {
        /// <summary>The jackpot's progress, or ProgressiveJackpotProgressModel.Empty when it cannot be had.</summary>
        Task<ProgressiveJackpotProgressModel> GetProgress(string jackpotId);
    }
}
