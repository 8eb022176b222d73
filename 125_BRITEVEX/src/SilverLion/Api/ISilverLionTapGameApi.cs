/*
 * Remote tap game calls: play and finish by guid and game type, rejecting a play or a premium
 * round, and fetching previews; the two reject calls yield an untyped object.
 */
using BRITEVEX.SilverLion.Data.Dto;
using System.Threading.Tasks;

namespace BRITEVEX.SilverLion.Api
{
    public interface ISilverLionTapGameApi
    {
        Task<SilverLionTapGamePlayDto> GetPlayGameDto(string guid, string gameType);
        Task<SilverLionTapGameFinishDto> GetFinishGameDto(string guid, int totalTapsCount, string gameType);
        Task<object> RejectPlay(string guid);
        Task<object> RejectPremiumRound(string guid);

        Task<SilverLionTapGamePreviewDto[]> GetGamesPreview();
    }
}
