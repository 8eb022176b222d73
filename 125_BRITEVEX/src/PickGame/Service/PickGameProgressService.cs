/*
 * Fetches pick game progress for a type, turns it into a model, caches the result per type and
 * raises ProgressModelUpdated. From the API's list, the entry with the lowest priority value is
 * taken and validated, and its status decides the path: New also looks up the entry's achievement
 * before building, Progressing is built directly, and anything else yields Empty. A recoverable
 * exception during the fetch is replaced by Empty through the execution strategy. Whatever comes
 * back, Empty included, is stored and announced, and GetCachedProgressInfo only reads what earlier
 * fetches stored.
 */
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.Achievements.API.Model;
using BRITEVEX.Achievements.API.Service;
using BRITEVEX.PickGame.API;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.API.Model;
using BRITEVEX.PickGame.API.Service;
using BRITEVEX.PickGame.Model;
using BRITEVEX.PickGame.Model.Dto;
using BRITEVEX.PickGame.Model.Dto.Converter;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace BRITEVEX.PickGame.Service
{
    public class PickGameProgressService : IPickGameProgressService
    {
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IPickGameProgressApi _pickGameProgressApi;
        private readonly PickGameModelsBuilder _pickGameModelsBuilder;
        private readonly IAchievementsService _achievementsService;

        /// <summary>
        /// Holds the latest result per type; only GetPickGameProgressInfo writes to it.
        /// </summary>
        private readonly ConcurrentDictionary<PickGameType, PickGameProgressInfoModel> _progressModels;

        public event Action<PickGameProgressInfoModel> ProgressModelUpdated = model => { };

        public PickGameProgressService(IExecutionStrategies executionStrategies,
            IPickGameProgressApi pickGameProgressApi, PickGameModelsBuilder pickGameModelsBuilder,
            IAchievementsService achievementsService)
        {
            _executionStrategies = executionStrategies;
            _pickGameProgressApi = pickGameProgressApi;
            _pickGameModelsBuilder = pickGameModelsBuilder;
            _achievementsService = achievementsService;

            _progressModels = new ConcurrentDictionary<PickGameType, PickGameProgressInfoModel>();
        }

        public async Task<PickGameProgressInfoModel> GetPickGameProgressInfo(PickGameType type)
        {
            // The execution strategy is given PickGameProgressInfoModel.Empty as the value to
            // return when the fetch throws a recoverable exception.
            var pickData = await Exec.AsyncBlock(() => GetProgressInfoInternal(type))
                .With(
                    func => _executionStrategies.ReturnOnRecoverableException(func,
                        PickGameProgressInfoModel.Empty))
                .Build();

            // Runs for Empty results too, so a failed fetch overwrites the cache entry under
            // Empty's Type and still raises the event.
            StoreUpdatedModel(pickData);

            return pickData;
        }

        private Task<AchievementsInfoModel[]> GetAchievementsInfo(string achievementId)
        {
            return _achievementsService.GetAchievementsInfo(new[] {achievementId});
        }

        private async Task<PickGameProgressInfoModel> GetProgressInfoInternal(PickGameType type)
        {
            var progress = await GetCurrentProgress(type);

            // Only a DTO that passes validation has its status examined; otherwise the result is
            // Empty.
            if (PickGameDataValidator.ValidateProgressInfoDto(progress))
            {
                switch (PickGameStringToEnumConverter.ConvertProgressStatus(progress.status))
                {
                    case ProgressStatus.New:
                        // A new entry needs its achievement info from the achievements service
                        // before a model can be built.
                        return await CreateProgressModelWithStartedAchievement(progress, type);
                    case ProgressStatus.Progressing:
                        return _pickGameModelsBuilder.BuildPickGameProgressInfoModel(progress, type);
                    default:
                        return PickGameProgressInfoModel.Empty;
                }
            }

            return PickGameProgressInfoModel.Empty;
        }

        private async Task<PickGameProgressInfoModel> CreateProgressModelWithStartedAchievement(PickGameProgressInfoDto progress, PickGameType type)
        {
            var achievements = await GetAchievementsInfo(progress.achievementId);

            // An empty achievements array yields Empty; when several come back, only the first is
            // used.
            if (achievements.Length > 0)
            {
                return _pickGameModelsBuilder.BuildPickGameProgressInfoModel(progress, achievements.FirstOrDefault(), type);
            }

            return PickGameProgressInfoModel.Empty;
        }

        private async Task<PickGameProgressInfoDto> GetCurrentProgress(PickGameType type)
        {
            var masterProgress = await _pickGameProgressApi.GetPickGameProgressesInfo(type);
            // Example: priorities 3, 1, 2 select the entry with priority 1; ties keep list order
            // because OrderBy is stable, and an empty list yields null.
            return masterProgress.progressInfoList.OrderBy(p => p.priority).FirstOrDefault();
        }

        private void StoreUpdatedModel(PickGameProgressInfoModel model)
        {
            _progressModels[model.Type] = model;

            // Raised after the write, so a handler that calls GetCachedProgressInfo already sees
            // the new model.
            ProgressModelUpdated.Invoke(_progressModels[model.Type]);
        }

        public PickGameProgressInfoModel GetCachedProgressInfo(PickGameType type)
        {
            // An unfetched type returns Empty; this method never calls the API.
            if (!_progressModels.ContainsKey(type))
            {
                return PickGameProgressInfoModel.Empty;
            }

            return _progressModels[type];
        }
    }
}
