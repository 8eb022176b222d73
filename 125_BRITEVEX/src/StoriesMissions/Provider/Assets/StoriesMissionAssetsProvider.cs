/*
 * Loads a mission panel's three remote assets in parallel from the dynamic assets service, each
 * through its cached lookup, and bundles them into one PanelRawAssets. The three assets are the
 * watermark media URL, the panel object and the characters object. Their ids come from the
 * PanelInfoDto, and each is sent together with one of the name constants.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.StoriesMissions.Contracts;
using BRITEVEX.StoriesMissions.Dto.Assets;
using BRITEVEX.StoriesMissions.Model.Assets;
using XLog;

namespace BRITEVEX.StoriesMissions.Provider.Assets
{
    public class StoriesMissionAssetsProvider : IStoriesMissionAssetsProvider
    {
        public const string PanelAssetName = "panel";
        public const string IconWatermarkAssetName = "icon_watermark";
        public const string PanelCharactersAssetName = "panelCharacters";

        private static readonly Logger Log = LogManager.Default.GetLogger("StoriesMissionAssetsProvider");

        private readonly IDynamicAssetsService _dynamicAssetsService;

        public StoriesMissionAssetsProvider(IDynamicAssetsService dynamicAssetsService)
        {
            _dynamicAssetsService = dynamicAssetsService;
        }

        public async Task<PanelRawAssets> Provide(PanelInfoDto panelInfoDto, CancellationToken cancellationToken)
        {
            var getWatermarkTask = GetWatermarkAsset(panelInfoDto.WatermarkAssetId, cancellationToken);
            var getPanelTask = GetPanelAsset(panelInfoDto.AssetId, cancellationToken);
            var getPanelCustomizationTask = GetPanelCharactersAsset(panelInfoDto.CharactersAssetId, cancellationToken);
            // All three requests start before this await, so the total time is that of the slowest
            // one; if any request throws, WhenAll rethrows and no partial result is returned.
            await Task.WhenAll(getWatermarkTask, getPanelTask, getPanelCustomizationTask);

            // Cancellation is checked only after every request has finished, and callers must
            // treat a null return as a cancelled load.
            if (cancellationToken.IsCancellationRequested)
            {
                Log.Error("Assets loading cancelled");
                return null;
            }

            // Reading Result here does not block, because WhenAll has already completed every
            // task.
            var watermarkUrl = getWatermarkTask.Result;
            var panelAsset = getPanelTask.Result;
            var characters = getPanelCustomizationTask.Result;

            return new PanelRawAssets(watermarkUrl, panelAsset, characters);
        }

        private Task<string> GetWatermarkAsset(
            string watermarkAssetId,
            CancellationToken cancellationToken)
        {
            return _dynamicAssetsService.GetMediaUrlAssetWithCache(watermarkAssetId, IconWatermarkAssetName, cancellationToken);
        }

        private Task<PanelAssetDto> GetPanelAsset(
            string panelAssetId,
            CancellationToken cancellationToken)
        {
            return _dynamicAssetsService.GetObjectAssetWithCache<PanelAssetDto>(panelAssetId, PanelAssetName, cancellationToken);
        }

        private Task<PanelCustomizationDto> GetPanelCharactersAsset(
            string charactersAssetId,
            CancellationToken cancellationToken)
        {
            return _dynamicAssetsService.GetObjectAssetWithCache<PanelCustomizationDto>(charactersAssetId, PanelCharactersAssetName, cancellationToken);
        }
    }
}
