/*
 * Customizes a challenge widget from one item asset id in three sequential steps using a single
 * customization command: background media, item image media, then the item name as text. The
 * background step's bool is ignored, so the image step always follows it. The name step runs only
 * when the image step returns true. Otherwise the chain resolves to false, so the final value is
 * the name step's result or false.
 */
namespace BRITEVEX.Auctions.Command
{
    using System.Threading.Tasks;
    using DynamicAssets.API;
    using SF.Common;
    using SF.Common.Dal.Core.RequestExecution;
    using AutofacExtensions.Factories;
    using System.Threading;

    public class AuctionsWidgetCustomizationCommand
    {
        private readonly ICommandFactory _commandFactory;

        public AuctionsWidgetCustomizationCommand(ICommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
        }

        public Task<bool> Execute(string itemAssetId, ICustomizableViewItem widget, CancellationToken token)
        {
            var command = _commandFactory.Get<IDynamicAssetsCustomizationCommand>();

            return CustomizeMediaAssets(command, itemAssetId, new[] { "challenge_item_background" }, widget, token)
                .Then(isCustomized => CustomizeMediaAssets(command, itemAssetId, new[] { "challenge_item_image" }, widget, token), token)
                .ThenIf(isCustomized => isCustomized, () => CustomizeTextAssets(command, new[] { "challenge_item_name" }, itemAssetId, widget, token),
                         false, token);
        }

        private Task<bool> CustomizeMediaAssets(IDynamicAssetsCustomizationCommand command, string itemAssetId, string[] assets, ICustomizableViewItem widget, CancellationToken token)
        {
            return command.CustomizeAsMedia(itemAssetId, assets, widget, DynamicAssetsCustomizationStrategy.All, token);
        }

        /// <summary>
        /// Takes the asset names before the asset id, the reverse of CustomizeMediaAssets, and is
        /// called with the same itemAssetId as the media steps.
        /// </summary>
        private Task<bool> CustomizeTextAssets(IDynamicAssetsCustomizationCommand command, string[] assets, string challengeAssetId, ICustomizableViewItem widget, CancellationToken token)
        {
            return command.CustomizeAsTexts(challengeAssetId, assets, widget, DynamicAssetsCustomizationStrategy.All, token);
        }
    }
}
