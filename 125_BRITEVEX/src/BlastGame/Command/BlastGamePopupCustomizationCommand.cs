/*
 * Wraps the dynamic-assets customization command with fixed strategies for filling a popup view
 * with text or media assets. Each call gets a command from the factory and passes the caller's
 * asset id, asset names, view and token straight through. Three methods use the All strategy and
 * one uses AtLeast(0). The combined method applies media before text.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DynamicAssets.API;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.BlastGame.Command
{
    public class BlastGamePopupCustomizationCommand
    {
        private readonly ICommandFactory _commandFactory;

        private readonly System.Func<int, int, bool> _customizeAllStrategy = DynamicAssetsCustomizationStrategy.All;
        /// <summary>
        /// TryCustomizeOptionalAsMedia is the only method that uses the AtLeast(0) strategy; every
        /// other method passes the All strategy.
        /// </summary>
        private readonly System.Func<int, int, bool> _customizeOptionalStrategy = DynamicAssetsCustomizationStrategy.AtLeast(0);

        public BlastGamePopupCustomizationCommand(ICommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
        }

        public Task<bool> TryCustomizeAsText(string assetId, string[] assets, ICustomizableViewItem view, CancellationToken token)
        {
            return _commandFactory
                        .Get<IDynamicAssetsCustomizationCommand>()
                        .CustomizeAsTexts(assetId, assets, view, _customizeAllStrategy, token);
        }

        public Task<bool> TryCustomizeAsMedia(string assetId, string[] assets, ICustomizableViewItem view, CancellationToken token)
        {
            return _commandFactory
                        .Get<IDynamicAssetsCustomizationCommand>()
                        .CustomizeAsMedia(assetId, assets, view, _customizeAllStrategy, token);
        }

        public Task<bool> TryCustomizeOptionalAsMedia(string assetId, string[] assets, ICustomizableViewItem view, CancellationToken token)
        {
            return _commandFactory
                        .Get<IDynamicAssetsCustomizationCommand>()
                        .CustomizeAsMedia(assetId, assets, view, _customizeOptionalStrategy, token);
        }

        public async Task<bool> TryCustomizeAsTextAndMedia(string assetId, string[] textAssets, string[] imageAssets, ICustomizableViewItem view, CancellationToken token)
        {
            // One command instance serves both the media step and the text step.
            var customizationCommand = _commandFactory.Get<IDynamicAssetsCustomizationCommand>();
            var success = await customizationCommand.CustomizeAsMedia(assetId, imageAssets, view, _customizeAllStrategy, token);
            // Text is not tried when the media step fails or the token is cancelled. A false
            // result therefore does not tell which of the two steps stopped it.
            if (!success || token.IsCancellationRequested)
            {
                return false;
            }

            return await customizationCommand.CustomizeAsTexts(assetId, textAssets, view, _customizeAllStrategy, token);
        }
    }
}
