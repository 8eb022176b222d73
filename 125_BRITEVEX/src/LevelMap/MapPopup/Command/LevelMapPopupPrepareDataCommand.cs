/*
 * Gathers what the level map popup needs before it is shown: the map model, the player's avatar
 * url, and the widths of a milestone item and a simple level item. When the current progress level
 * is an active milestone, it also fetches that milestone's reward data. The map request, width
 * measurement and profile request run concurrently. The milestone lookup needs the map, so it runs
 * after them. The results are packed together with the popup view into one LevelMapCollectedData.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.MapPopup.Builder;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using BRITEVEX.LevelMap.Service;
using BRITEVEX.PlayerProfile.Model;
using BRITEVEX.PlayerProfile.Service;

namespace BRITEVEX.LevelMap.MapPopup.Command
{
    public class LevelMapPopupPrepareDataCommand
    {
        private readonly ILevelMapService                  _levelMapService;
        private readonly IPlayerProfileService             _profileService;
        private readonly ILevelMapPopupScenesFactory       _scenesFactory;

        public LevelMapPopupPrepareDataCommand(ILevelMapService levelMapService, IPlayerProfileService profileService, ILevelMapPopupScenesFactory scenesFactory)
        {
            _profileService = profileService;
            _levelMapService = levelMapService;
            _scenesFactory = scenesFactory;
        }
        
        public async Task<LevelMapCollectedData> Execute(ILevelMapPopup popupView, CancellationToken token)
        {
            var requestMapTask            = _levelMapService.GetMap();
            var getItemsWidthTask         = PrepareItemsWidthMap(token);
            var playerProfileModelTask    = _profileService.GetPlayerProfileModel();
            
            // Any of the three failing makes this await throw, so Execute fails without building
            // the collected data.
            await Task.WhenAll(getItemsWidthTask, requestMapTask, playerProfileModelTask);

            // Result is read only after WhenAll has finished, so it does not block.
            var mapConfig                 = requestMapTask.Result;
            var lastMilestoneData         = await GetLastMilestoneIfRequired(mapConfig);
            
            return new LevelMapCollectedData(popupView, mapConfig, lastMilestoneData, getItemsWidthTask.Result, playerProfileModelTask.Result.AvatarUrl);
        }

        /// <summary>
        /// Creates one milestone view and one simple level view only to read their widths, stores
        /// each width under its level type, and then disposes both views.
        /// </summary>
        private async Task<LevelMapScrollItemsWidthHolder> PrepareItemsWidthMap(CancellationToken token)
        {
            var milestoneTask = _scenesFactory.CreateMilestone(token);
            var simpleLevelTask = _scenesFactory.CreateSimpleLevel(token);
            
            try
            {
                await Task.WhenAll(milestoneTask, simpleLevelTask);
            }
            catch
            {
                // When one creation fails, the other view may already exist. Disposing whichever
                // completed keeps the rethrow from leaving a created view behind.
                if (milestoneTask.Status == TaskStatus.RanToCompletion)
                    milestoneTask.Result.Dispose();
                if (simpleLevelTask.Status == TaskStatus.RanToCompletion)
                    simpleLevelTask.Result.Dispose();
                throw;
            }

            var widthsHolder = new LevelMapScrollItemsWidthHolder();
            widthsHolder.AddWidthByType(LevelMapLevelType.Milestone, milestoneTask.Result.Width);
            widthsHolder.AddWidthByType(LevelMapLevelType.Simple, simpleLevelTask.Result.Width);

            milestoneTask.Result.Dispose();
            simpleLevelTask.Result.Dispose();

            return widthsHolder;
        }

        private Task<LevelMapLevelMilestoneWithRewardModel> GetLastMilestoneIfRequired(LevelMapModel mapConfig)
        {
            // The model at the current progress level decides the result. Only a milestone whose
            // status is "active" leads to a service request for that level.
            var lastMilestone = mapConfig.TryGetModelByLevelId(mapConfig.Progress) as LevelMapLevelMilestoneModel;

            if (lastMilestone != null && lastMilestone.Status == "active")
            {
                return _levelMapService.GetMilestone(mapConfig.Progress);
            }
            
            // Every other case yields the Empty model in an already completed task, so Execute
            // awaits it without a request.
            return Task.FromResult(LevelMapLevelMilestoneWithRewardModel.Empty);
        }
    }
}
