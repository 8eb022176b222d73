/*
 * Implements IAdventuresService with the feature reported off: IsFeatureOn is false, GetDifficulty
 * is -1, and every update, proceed and cache read returns an Empty model without making any
 * request.
 */
#region

using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Adventures.Model;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.Adventures.Model.ShortInfo;

#endregion

namespace BRITEVEX.Adventures.Service
{
    public class AdventuresServiceStub : IAdventuresService
    {
        public bool IsFeatureOn       => false;
        public int GetDifficulty  => -1;
        public Task<MissionsShortInfoModel> UpdateAdventureLobbyInfo() { return Task.FromResult(MissionsShortInfoModel.Empty);}

        public Task<MissionFullInfoModel> UpdateAdventureMapInfo(long missionId, CancellationToken cancellationToken) { return Task.FromResult(MissionFullInfoModel.Empty); }

        /// <summary>
        /// Returns ProceedResultModel.Empty, whereas the full service returns Failed when a proceed
        /// request gets no result.
        /// </summary>
        public Task<ProceedResultModel> ProceedAdventure(long missionId) { return Task.FromResult(ProceedResultModel.Empty); }

        /// <summary>
        /// Nothing is cached here, so there is nothing to reset.
        /// </summary>
        public void ResetFullInfo() { }

        public MissionsShortInfoModel GetAdventureLobbyCachedInfo()
        {
            return MissionsShortInfoModel.Empty;
        }

        public MissionFullInfoModel GetAdventureMapCachedInfo()
        {
            return MissionFullInfoModel.Empty;
        }
    }
}
