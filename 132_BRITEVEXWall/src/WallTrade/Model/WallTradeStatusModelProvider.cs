/*
 * Produces wall models for "TradeStatusChanged" messages. Provide builds the base trade payload,
 * then in parallel resolves the item's display name through the provider matching the payload's
 * feature and loads the three status text assets. If either result is missing it returns
 * WallMessageModel.Empty, otherwise WallTradeStatusModelBuilder produces the model. An exception
 * from either task propagates out of Provide.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Dto;
using BRITEVEX.Wall.Provider;
using XLog;

namespace BRITEVEX.Wall.WallTrade.Model
{
    public class WallTradeStatusModelProvider : IWallMessageModelProvider

    {
        private static readonly Logger Log =
            LogManager.Default.GetLogger("WallTradeStatusModelProvider");

        private readonly WallTradeStatusModelBuilder _wallTradeStatusModelBuilder;
        private readonly WallTradePayloadModelBuilder _payloadModelBuilder;
        /// <summary>
        /// Searched by feature; if several match, the first one wins.
        /// </summary>
        private readonly IEnumerable<IWallTradeStatusInfoProvider> _statusInfoProviders;
        private readonly IWallMessageAssetsProvider _assetsProvider;

        public WallTradeStatusModelProvider(WallTradeStatusModelBuilder wallTradeStatusModelBuilder,
            WallTradePayloadModelBuilder payloadModelBuilder, IEnumerable<IWallTradeStatusInfoProvider> statusInfoProviders,
            IWallMessageAssetsProvider assetsProvider)
        {
            _wallTradeStatusModelBuilder = wallTradeStatusModelBuilder;
            _payloadModelBuilder = payloadModelBuilder;
            _statusInfoProviders = statusInfoProviders;
            _assetsProvider = assetsProvider;
        }

        public string MessageType => "TradeStatusChanged";

        public async Task<IWallMessageModel> Provide(Dictionary<string, WallUserModel> usersInfo, GettingWallMessageDto messageDto,
            long serverTimestampMs)
        {
            WallTradePayloadModel payload = _payloadModelBuilder.Build(usersInfo, messageDto.payload);
            if (payload == WallTradePayloadModel.Empty)
            {
                Log.Error("Failed to build Model. WallTradePayloadModel is empty.");
                return WallMessageModel.Empty;
            }
            
            Task<string> itemNameTask = PrepareItemName(payload);
            // These three keys are the only ones GetMessageText in the builder can choose from.
            Task<WallMessageAssetsModel> textAssetsTask =
                _assetsProvider.PrepareAssets(messageDto,
                    new[] {"TradeAssetsSender", "TradeAssetsReceiver", "TradeAssetsOthers"}, addDefaultAssets:false);

            await Task.WhenAll(itemNameTask, textAssetsTask);
            
            WallMessageAssetsModel textAssets = textAssetsTask.Result;
            string itemName = itemNameTask.Result;
            // An empty asset set or item name drops the message without a log entry.
            if (textAssets == WallMessageAssetsModel.Empty || string.IsNullOrEmpty(itemName))
            {
                return WallMessageModel.Empty;
            }

            return _wallTradeStatusModelBuilder.Build(usersInfo, messageDto, textAssets, payload, itemName);
        }
        
        /// <summary>
        /// An unsupported feature yields an empty name instead of an exception, which Provide then
        /// turns into an Empty model; ItemId and ItemGroupId are cast to int for the provider.
        /// </summary>
        private Task<string> PrepareItemName(WallTradePayloadModel payload)
        {
            IWallTradeStatusInfoProvider provider =
                _statusInfoProviders.FirstOrDefault(
                    infoProvider => infoProvider.Feature == payload.Feature);
            if (provider == null)
            {
                Log.Warn(
                    $"Feature {payload.Feature} is not supported by Wall Trade Status. Building empty string for Item name");
                return Task.FromResult(string.Empty);
            }

            return provider.GetItemName((int)payload.ItemId, (int)payload.ItemGroupId);
        }
    }
}
