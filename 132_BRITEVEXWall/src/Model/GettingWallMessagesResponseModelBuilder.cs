/*
 * Turns a fetched wall-messages DTO into a response model. Build rejects a DTO that has no message
 * list or no wall id, then warms the asset cache for every distinct asset id in one awaited call.
 * Next it validates each message and hands it to the provider registered for its messageType,
 * starting all provider calls before awaiting them together. Models that come back non-null and
 * non-Empty are sorted by timestamp. When none survive, the shared Empty model is returned instead
 * of a model carrying the wall id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Linq.Extras;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model.Dto;
using XLog;

namespace BRITEVEX.Wall.Model
{
    public class GettingWallMessagesResponseModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("GettingWallMessagesResponseModelBuilder");

        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly Dictionary<string, IWallMessageModelProvider> _providerList;

        public GettingWallMessagesResponseModelBuilder(IDynamicAssetsService dynamicAssetsService, IEnumerable<IWallMessageModelProvider> messageModelProvidersList)
        {
            _dynamicAssetsService = dynamicAssetsService;
            // Keyed by MessageType, so each registered provider must report a distinct type;
            // ToDictionary throws ArgumentException on a duplicate key, which stops the builder
            // from being constructed at all.
            _providerList = messageModelProvidersList.ToDictionary(provider => provider.MessageType);
        }

        public async Task<GettingWallMessagesResponseModel> Build(GettingWallMessagesResponseDto messagesResponseDto, Dictionary<string, WallUserModel> usersInfo)
        {
            // A null DTO and a DTO with a null message list both end here; an empty but non-null
            // list passes this check and later yields Empty through the zero-count check.
            if (messagesResponseDto?.messages == null)
            {
                Log.Error("Failed to build Model. GettingWallMessagesResponseDto or its messages is null.");
                return GettingWallMessagesResponseModel.Empty;
            }
            
            if (string.IsNullOrEmpty(messagesResponseDto.wallId))
            {
                Log.Error("Failed to build Model. GettingWallMessagesResponseDto wallId is null or empty.");
                return GettingWallMessagesResponseModel.Empty;
            }
            
            // Awaited before any provider is started, so every provider call runs after the cache
            // update has finished.
            await CacheAssets(messagesResponseDto);

            var messageModels = new List<IWallMessageModel>();
            var modelsTasks = new List<Task>();

            foreach (var messageDto in messagesResponseDto.messages)
            {
                // An invalid message is logged and skipped; it does not fail the whole batch.
                if (IsMessageDtoCorrect(messageDto) == false)
                    continue;

                // Each call is started here without being awaited, so providers for different
                // messages can run at the same time and append to the shared messageModels list as
                // they finish.
                modelsTasks.Add(BuildAndAddMessages(usersInfo, messageModels, messageDto, messagesResponseDto.serverTimestampMs));
            }

            await Task.WhenAll(modelsTasks);
            
            // Reached also when every message was invalid, had an unknown type or was dropped by
            // its provider. The wall id from the DTO is then not carried into the result.
            if (messageModels.Count == 0)
            {
                return GettingWallMessagesResponseModel.Empty;
            }
            
            // OrderBy is a stable ascending sort. Two messages with the same TimestampMs keep the
            // order in which their providers added them, which depends on completion order rather
            // than on DTO order.
            var models = messageModels.OrderBy(model => model.TimestampMs);
            return new GettingWallMessagesResponseModel(messagesResponseDto.wallId, models.ToArray());
        }

        private Task CacheAssets(GettingWallMessagesResponseDto gettingWallMessagesResponseDto)
        {
            // Messages without an asset id are ignored, and repeats collapse. For example, asset
            // ids "a", "b", "a" and an empty one produce the array ["a", "b"].
            var assetIds = gettingWallMessagesResponseDto.messages
                .Where(m => !m.assetId.IsNullOrEmpty())
                .Select(m => m.assetId)
                .Distinct()
                .ToArray();

            if (assetIds.IsNullOrEmpty())
                return Task.CompletedTask;
            
            return _dynamicAssetsService.UpdateAssetsCacheIfNeeded(assetIds);
        }

        private async Task BuildAndAddMessages(Dictionary<string, WallUserModel> usersInfo, List<IWallMessageModel> messageModels, GettingWallMessageDto messageDto, long serverTimestampMs)
        {
            // An unknown messageType is not an error for the batch: it logs a warning and adds
            // nothing.
            if (!_providerList.TryGetValue(messageDto.messageType, out var provider))
            {
                Log.Warn($"Cannot provide message because unsupported messageType = {messageDto.messageType}");
                return;
            }
            var messageModel = await provider.Provide(usersInfo, messageDto, serverTimestampMs);
            
            // Empty is compared by reference, because the static type is the interface. A provider
            // that returns an equal but separate instance is kept.
            if (messageModel != null && messageModel != WallMessageModel.Empty)
            {
                messageModels.Add(messageModel);
            }
        }

        private bool IsMessageDtoCorrect(GettingWallMessageDto messageDto)
        {
            if (string.IsNullOrEmpty(messageDto.channel))
            {
                Log.Error("Failed to build Model. GettingWallMessageDto channel is null or empty.");
                return false;
            }
            
            if (string.IsNullOrEmpty(messageDto.messageId))
            {
                Log.Error("Failed to build Model. GettingWallMessageDto messageId is null or empty.");
                return false;
            }
            
            // Zero and negative timestamps are rejected, so every model that reaches the sort has
            // a positive TimestampMs.
            if (messageDto.timestampMs <= 0)
            {
                Log.Error("Failed to build Model. GettingWallMessageDto timestampMs is <= 0.");
                return false;
            }

            return true;
        }
    }
}
