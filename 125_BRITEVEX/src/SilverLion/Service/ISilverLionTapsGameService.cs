/*
 * Tap game service returning models rather than DTOs: play, finish with the total tap count,
 * reject offers without a result, and fetch previews.
 */
using System.Threading.Tasks;
using BRITEVEX.SilverLion.Data.Model;

namespace BRITEVEX.SilverLion.Service
{
    public interface ISilverLionTapsGameService
    {
        Task<SilverLionTapGamePlayModel> PlayGame(string guid, string gameType);
        Task<SilverLionTapGameFinishModel> FinishGame(string guid, int totalTapsCount, string gameType);
        Task RejectPlayOffer(string guid);
        Task RejectPremiumRound(string guid);
        Task<SilverLionTapGamePreviewModel[]> GetPreview();
    }
}
