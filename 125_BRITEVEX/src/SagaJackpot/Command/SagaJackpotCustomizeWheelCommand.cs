/*
 * Optionally applies a dynamic media asset to the jackpot wheel popup. For a non-empty asset id it
 * refreshes the asset cache and reads the asset's names into a field. Only when names exist does
 * it run the customization command with the Optional strategy. An empty id returns true with no
 * work. Once work was started, false comes only from cancellation; the customization's own result
 * is not returned.
 */
using System.Threading;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.SagaJackpot.View.Interface;
using System.Threading.Tasks;
using SF.Common;

namespace BRITEVEX.SagaJackpot.Command
{
    public class SagaJackpotCustomizeWheelCommand
    {
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly ICommandFactory _commandFactory;

        /// <summary>
        /// Written by GetAssetNames and read by the ThenIf predicate and CustomizeView, so these
        /// steps must run in chain order.
        /// </summary>
        private string[] _assetNames;

        public SagaJackpotCustomizeWheelCommand(IDynamicAssetsService dynamicAssetsService, ICommandFactory commandFactory)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _commandFactory = commandFactory;
        }

        public async Task<bool> Execute(string assetId, ISagaJackpotWheelMiniGamePopup view, CancellationToken token)
        {
            if (!string.IsNullOrEmpty(assetId))
            {
                await _dynamicAssetsService
                    .UpdateAssetsCacheIfNeeded(new[] {assetId})
                    .Then(() => GetAssetNames(assetId), token)
                    .ThenIf(_ => _assetNames.Length > 0, () => CustomizeView(assetId, view, token), false, token);

                // Checked after the whole chain, so a cancelled run reports false even if
                // customization finished.
                if (token.IsCancellationRequested)
                {
                    return false;
                }
            }

            return true;
        }

        private void GetAssetNames(string assetId)
        {
            _assetNames = _dynamicAssetsService.GetAssetNames(new[] {assetId});
        }

        private Task<bool> CustomizeView(string assetId, ICustomizableViewItem view, CancellationToken token)
        {
            return _commandFactory.Get<IDynamicAssetsCustomizationCommand>().CustomizeAsMedia(assetId, _assetNames, view, DynamicAssetsCustomizationStrategy.Optional, token);
        }
    }
}
