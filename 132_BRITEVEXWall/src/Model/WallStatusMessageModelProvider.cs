/*
 * Builds a "UserStatusChanged" model. It requires an asset id and loads its "MainText" asset as
 * the body. Unlike the text, bonus and request providers, it does not reject a sender that is
 * missing or unknown.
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
  public class WallStatusMessageModelProvider : IWallMessageModelProvider {
    private static readonly Logger Log =
      LogManager.Default.GetLogger(nameof(WallStatusMessageModelProvider));

    private readonly IDynamicAssetsService _dynamicAssetsService;

    public WallStatusMessageModelProvider(IDynamicAssetsService dynamicAssetsService) {
      _dynamicAssetsService = dynamicAssetsService;
    }

    public string MessageType => "UserStatusChanged";

    public async Task<IWallMessageModel> Provide(Dictionary<string, WallUserModel> usersInfo,
      GettingWallMessageDto messageDto, long serverTimestampMs) {
      if (string.IsNullOrEmpty(messageDto.assetId)) {
        Log.Error("Failed to provide Model. GettingWallMessageDto assetId missed.");
        return WallMessageModel.Empty;
      }

      string text = await _dynamicAssetsService.GetTextAssetWithCache(messageDto.assetId,
        "MainText", CancellationToken.None);
      if (string.IsNullOrEmpty(text)) {
        Log.Error($"Failed to provide Model. AssetsId {messageDto.assetId} can not be loaded.");
        return WallMessageModel.Empty;
      }

      // userModel may be WallUserModel.Empty here, and the model is still built with it.
      WallUserModel userModel = GetUserInfo(usersInfo, messageDto);
      return new WallStatusMessageModel(messageDto.channel, messageDto.timestampMs,
        text, messageDto.messageId, userModel, messageDto.assetId);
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
