/*
 * Builds the cut-scene model for a story step from two cached dynamic assets. It fetches the
 * cut-scene asset by the step's asset id, then the characters asset by the step's characters asset
 * id, both under the same token. Both results, together with the step id, chapter index and run id
 * from the status and the machine id, go to the model builder. Cancellation after either fetch, or
 * a missing cut-scene asset, returns null instead of a model.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Stories.Dto.Asset;
using BRITEVEX.Stories.Model;
using BRITEVEX.Stories.Model.Builder;
using BRITEVEX.Stories.Model.CutScene;
using BRITEVEX.Stories.Model.Service;
using XLog;

namespace BRITEVEX.Stories.Command
{
    public class StoriesGetCutSceneModelCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StoriesGetCutSceneModelCommand));

        private readonly IDynamicAssetsService _dynamicAssetsService;
        
        public StoriesGetCutSceneModelCommand(IDynamicAssetsService dynamicAssetsService)
        {
            _dynamicAssetsService = dynamicAssetsService;
        }
        
        public async Task<StoryCutSceneModel> Execute(
            StoryStatusModel storyStatus,
            int machineId,
            CancellationToken cancellationToken)
        {
            // Requests a one-element id array under the "cutScene" key; a null result counts as a
            // failed asset and is logged.
            var assetData = await _dynamicAssetsService.GetAssetWithCache<CutSceneDto>(
                new[] { storyStatus.Step.AssetId },
                "cutScene",
                cancellationToken);

            if (cancellationToken.IsCancellationRequested)
            {
                return null;
            }
            if (assetData == null)
            {
                Log.Error("Failed to handle cut scene asset");
                return null;
            }
            
            // The characters asset is requested only after the cut-scene asset succeeded and
            // cancellation was checked.
            var charactersAssetData = await _dynamicAssetsService.GetAssetWithCache<CutSceneCharactersAssetDto>(
                new[] { storyStatus.Step.CharactersAssetId },
                "cutSceneCharacters",
                cancellationToken);
            if (cancellationToken.IsCancellationRequested)
            {
                return null;
            }
            return StoryCutSceneAssetModelBuilder.Build(
                assetData,
                charactersAssetData,
                storyStatus,
                storyStatus.GetStepId(),
                storyStatus.GetChapterIndex(),
                machineId
                ,storyStatus.GetRunId());
        }
    }
}
