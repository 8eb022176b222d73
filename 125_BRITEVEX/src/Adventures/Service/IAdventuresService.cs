/*
 * Declares the adventures data service: a feature flag and a difficulty, async refreshes of lobby
 * and map info, cached reads of each, an async proceed by mission id, and a reset of the full
 * info. Only the map refresh accepts a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.Adventures.Model.ShortInfo;

namespace BRITEVEX.Adventures.Service
{
    public interface IAdventuresService
    {
        bool IsFeatureOn { get; }
        int GetDifficulty { get; }

        Task<MissionsShortInfoModel> UpdateAdventureLobbyInfo();
        Task<MissionFullInfoModel> UpdateAdventureMapInfo(long missionId, CancellationToken cancellationToken);
        MissionsShortInfoModel GetAdventureLobbyCachedInfo();
        MissionFullInfoModel GetAdventureMapCachedInfo();
        Task<Model.ProceedResultModel> ProceedAdventure(long missionId);
        void ResetFullInfo();
    }
}
