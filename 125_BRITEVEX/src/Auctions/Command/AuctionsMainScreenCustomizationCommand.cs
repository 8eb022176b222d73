/*
 * Applies dynamic media assets to a main-screen view using the asset id of the service's current
 * InfoModel, read when Customize runs. The first Execute formats every name in
 * AuctionsDynamicAssetsComposer.MainScreenAssets and resolves to true once customization finishes.
 * The second Execute formats all game-play rewards into one asset. It starts customization only
 * when a reward has a non-zero SkuId, and it returns void without awaiting the task.
 */
namespace BRITEVEX.Auctions.Command
{
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using AutofacExtensions.Factories;
    using DynamicAssets.API;
    using Service;
    using SF.Common;
    using BRITEVEX.Auctions.Api.Model;
    using BRITEVEX.Auctions.View.AssetConfigs;

    public class AuctionsMainScreenCustomizationCommand
    {
        private readonly ICommandFactory _commandFactory;
        private readonly IAuctionsAssetsFormatter _formatter;
        private readonly IAuctionsService _auctionsService;

        public AuctionsMainScreenCustomizationCommand(ICommandFactory commandFactory, IAuctionsAssetsFormatter formatter, IAuctionsService auctionsService)
        {
            _commandFactory = commandFactory;
            _formatter = formatter;
            _auctionsService = auctionsService;
        }

        public Task<bool> Execute(ICustomizableViewItem mainScreen, CancellationToken token)
        {
            var assets = AuctionsDynamicAssetsComposer.MainScreenAssets.Select(a => _formatter.Format(a)).ToArray();

            // Then replaces the customization's own bool with true, so callers get true even when
            // CustomizeAsMedia reported false.
            return Customize(mainScreen, token, assets).Then((_) => Task.FromResult(true), token);
        }

        public void Execute(ICustomizableViewItem mainScreen, AuctionsGamePlayModel gamePlayModel, CancellationToken token)
        {
            // Rewards with SkuId 0 do not count; if every reward has SkuId 0, or there are none,
            // nothing is customized.
            if (gamePlayModel.Rewards.Any((r) => r.SkuId != 0))
            {
                // All rewards go to FormatReward together, including those with SkuId 0, yielding
                // a single asset name.
                var assets = new[] { _formatter.FormatReward(gamePlayModel.Rewards) };

                Customize(mainScreen, token, assets);
            }
        }

        private Task<bool> Customize(ICustomizableViewItem mainScreen, CancellationToken token, string[] assets)
        {
            // A new customization command is taken from the factory on every call.
            var customization = _commandFactory.Get<IDynamicAssetsCustomizationCommand>();

            return customization.CustomizeAsMedia(_auctionsService.InfoModel.AssetId, assets, mainScreen, DynamicAssetsCustomizationStrategy.All, token);
        }
    }
}
