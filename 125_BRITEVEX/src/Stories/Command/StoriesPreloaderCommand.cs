/*
 * Preloads a story for a machine. It fetches the story status and, unless the status is restoring
 * an earlier choice, refreshes the dynamic asset cache for every asset the step uses before
 * returning the status. Cancellation or a null status returns null, and each of those cases writes
 * an info log.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Stories.Model.Service;
using BRITEVEX.Stories.Service;
using XLog;

namespace BRITEVEX.Stories.Command
{
    public class StoriesPreloaderCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StoriesPreloaderCommand));

        private readonly StoriesService _storiesService;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        
        public StoriesPreloaderCommand(StoriesService storiesService, IDynamicAssetsService dynamicAssetsService)
        {
            _storiesService = storiesService;
            _dynamicAssetsService = dynamicAssetsService;
        }

        public async Task<StoryStatusModel> Execute(int machineId, CancellationToken cancellationToken)
        {
            // The token is not passed to the service, so a cancellation is only noticed after the
            // request finishes.
            var statusModel = await _storiesService.GetStoryStatus(machineId);
            if (cancellationToken.IsCancellationRequested)
            {
                Log.Info("Failed to preload cut scene status. Cancellation requested");
                return null;
            }
            if (statusModel == null)
            {
                Log.Info("Failed to preload cut scene status. Invalid response");
                return null;
            }

            // When a choice is being restored, the asset refresh is skipped and the status is
            // returned as is.
            if (!statusModel.HasChoiceRestoring())
            {
                await LoadDynamicAssets(statusModel);
                if (cancellationToken.IsCancellationRequested)
                {
                    Log.Info("Story start flow cancelled after dynamic asset update");
                    return null;
                }
            }
            return statusModel;
        }

        private Task LoadDynamicAssets(StoryStatusModel storyStatus)
        {
            // Collects each choice's asset id, then the step, characters and watermark asset ids;
            // two choices give five ids, and duplicates are kept.
            var assets = storyStatus.Step.Choices.Select(c => c.AssetId)
                .Concat(new[] {
                    storyStatus.Step.AssetId,
                    storyStatus.Step.CharactersAssetId,
                    storyStatus.GetWatermarkAsset()
                }).ToArray();
            
            return _dynamicAssetsService.UpdateAssetsCache(assets);
        }
    }
}
