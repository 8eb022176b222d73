/*
 * Loads the saga world map config asset for one asset id through the dynamic assets cache and
 * builds the world config model from it. The result is built from the world info and the island
 * and screen sizes.
 */
using Monosyne;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Saga.Assets;
using BRITEVEX.Saga.Builder;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Saga.Command
{
    public class SagaGetWorldMapConfigCommand
    {
        private readonly IDynamicAssetsService _assetsService;
        private readonly ISagaModelsBuilder _modelsBuilder;

        public SagaGetWorldMapConfigCommand(IDynamicAssetsService assetsService, ISagaModelsBuilder modelsBuilder)
        {
            _assetsService = assetsService;
            _modelsBuilder = modelsBuilder;
        }

        public async Task<Model.World.SagaWorldConfigModel> Execute(string assetId, Model.SagaWorldInfoModel infoModel, Size islandSize, SizeF screenSize, CancellationToken token)
        {
            var result = await _assetsService.GetAssetWithCache<Dto.World.SagaWorldConfigDto>(new[] { assetId }, SagaDynamicAssets.WorldMapConfig, token);
            // Cancellation is checked after the await because the load can finish after the token
            // fires. In both cases Empty is returned and the builder is never called.
            if (result == null || token.IsCancellationRequested)
            {
                return Model.World.SagaWorldConfigModel.Empty;
            }

            return _modelsBuilder.BuildSagaWorldConfigModel(result, infoModel, islandSize, screenSize);
        }
    }
}
