/*
 * Builds a "ClanJoinRequest" model. It requires an asset id, loads the "JoinRequestDescription"
 * and "JoinRequestFailedDescription" text assets through the cached asset service, and requires a
 * known sender. Each failure is logged and returns WallMessageModel.Empty.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model.Dto;
using XLog;

namespace BRITEVEX.Wall.Model {
  public class WallRequestMessageModelProvider : IWallMessageModelProvider {
    private static readonly Logger Log =
      LogManager.Default.GetLogger(nameof(WallRequestMessageModelProvider));

    private readonly IDynamicAssetsService _dynamicAssetsService;

    public WallRequestMessageModelProvider(IDynamicAssetsService dynamicAssetsService) {
      _dynamicAssetsService = dynamicAssetsService;
    }

    public string MessageType => "ClanJoinRequest";

    public async Task<IWallMessageModel> Provide(Dictionary<string, WallUserModel> usersInfo,
      GettingWallMessageDto messageDto, long serverTimestampMs) {
      if (string.IsNullOrEmpty(messageDto.assetId)) {
        Log.Error("Failed to provide Model. GettingWallMessageDto assetId missed.");
        return WallMessageModel.Empty;
      }

      // The two loads are awaited one after the other, so the failed description is not requested
      // when this one comes back empty. Passing CancellationToken.None means these loads cannot be
      // cancelled through this call.
      string joinAcceptedDescription = await _dynamicAssetsService.GetTextAssetWithCache(messageDto.assetId,
        "JoinRequestDescription", CancellationToken.None);
      if (string.IsNullOrEmpty(joinAcceptedDescription)) {
        Log.Error($"Failed to provide Model. AssetsId {messageDto.assetId} can not be loaded.");
        return WallMessageModel.Empty;
      }

      string failedDescription = await _dynamicAssetsService.GetTextAssetWithCache(messageDto.assetId,
        "JoinRequestFailedDescription", CancellationToken.None);
      if (string.IsNullOrEmpty(failedDescription)) {
        Log.Error($"Failed to provide Model. AssetsId {messageDto.assetId} can not be loaded.");
        return WallMessageModel.Empty;
      }

      WallUserModel userModel = GetUserInfo(usersInfo, messageDto);
      if (userModel == WallUserModel.Empty) {
        Log.Error("Failed to provide Model. userInfo is empty. Skipping message");
        return WallMessageModel.Empty;
      }

      // A new request always starts as Pending.
      return new WallRequestMessageModel(messageDto.channel, messageDto.timestampMs, messageDto.messageId,
        userModel, joinAcceptedDescription, failedDescription, Clans.API.Model.PrivateClanJoinResult.Pending);
    }

    /// <summary>
    /// The sender id is looked up as its decimal string. A missing id or an id that is not in the
    /// dictionary gives WallUserModel.Empty.
    /// </summary>
    private WallUserModel GetUserInfo(Dictionary<string, WallUserModel> usersInfo, GettingWallMessageDto messageDto) {
      if (!messageDto.senderUserId.HasValue) {
        return WallUserModel.Empty;
      }

      string userId = messageDto.senderUserId.Value.ToString();
      return usersInfo.TryGetValue(userId, out WallUserModel userInfo) ?
        userInfo :
        WallUserModel.Empty;
    }
  }
}
