/*
 * Prepares the jackpot wheel mini-game popup before it is shown. It can restyle the view from a
 * dynamic asset and, for scene launches, loads the selected chapter's background into it.
 * Customization runs as a chain: refresh the asset cache, read the asset names into a field, then
 * customize only when names were found. The outcome of customization does not decide the return
 * value. Only cancellation, a missing background or a failed background load make Execute return
 * false.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.Network;
using SF.Common.UI.Controls;
using BRITEVEX.AdventuresJackpot.API.Enum;
using BRITEVEX.AdventuresJackpot.Contracts;
using BRITEVEX.AdventuresJackpot.View.Interface;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.AdventuresJackpot.Command
{
    public class AdventuresJackpotCustomizeWheelCommand : IAdventuresJackpotCustomizeWheelCommand
    {
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly ICommandFactory _commandFactory;
        private readonly Game _game;
        private readonly WebImageLoader _webImageLoader;
        
        /// <summary>
        /// Written by GetAssetNames inside the chain and read by the following ThenIf and by
        /// CustomizeView, so it holds the names for the most recent assetId.
        /// </summary>
        private string[] _assetNames;
        
        public AdventuresJackpotCustomizeWheelCommand(IDynamicAssetsService dynamicAssetsService, 
            ICommandFactory commandFactory, Game game, WebImageLoader webImageLoader)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _commandFactory = commandFactory;
            _game = game;
            _webImageLoader = webImageLoader;
        }

        public async Task<bool> Execute( LaunchSource launchSource,AdventuresSelectedChapterData data, 
            string assetId, IAdventuresJackpotWheelMiniGamePopup view, CancellationToken token)
        {
            // With a null or empty assetId the cache refresh and customization are skipped, and
            // the popup keeps its default look.
            if (!string.IsNullOrEmpty(assetId))
            {
                await _dynamicAssetsService.UpdateAssetsCacheIfNeeded(new[] { assetId })
                    .Then(() => { GetAssetNames(assetId); }, token)
                    .ThenIf(_ => _assetNames.Length > 0, () => CustomizeView(assetId, view, token), false, token);

                if (token.IsCancellationRequested)
                {
                    return false;
                }
            }

            // Only scene launches get a chapter background; every other launch source returns true
            // right after customization.
            if (launchSource == LaunchSource.Scene)
            {
                var background = await  _dynamicAssetsService.GetAssetWithCache<string>(new[] { data.ChapterAssetId }, data.BackgroundAssetName, token);

                if (token.IsCancellationRequested || background == null)
                {
                    return false;
                }

                var backgroundImage =
                    new SplittedWebImageNode(SplitDirection.Horizontal, _game, _webImageLoader);

                // The image node is set on the view only after it loads at the view's background
                // holder size, so a failed load leaves the view unchanged.
                var result = await backgroundImage.LoadImage(background, view.BackgroundHolderSize, token);

                if (token.IsCancellationRequested || !result)
                {
                    return false;
                }
                
                view.SetBackground(backgroundImage);
            }
            
            return true;

        }

        private void GetAssetNames(string assetId)
        {
            _assetNames = _dynamicAssetsService.GetAssetNames(new string[1] { assetId });
        }

        private Task<bool> CustomizeView(string assetId, ICustomizableViewItem view, CancellationToken token)
        {
            return _commandFactory.Get<IDynamicAssetsCustomizationCommand>().CustomizeAsMedia(assetId, _assetNames, view, DynamicAssetsCustomizationStrategy.Optional, token);
        }
    }
}
