/*
 * Turns a "Bonus" message DTO into a WallBonusMessageModel. The steps run in order: load the text
 * assets, convert the server expiry to the client clock, build the reward units, then look up the
 * sender. Each failed step returns WallMessageModel.Empty, so the caller can skip the message.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.Segmentation.API;
using BRITEVEX.UserBonuses.API.Model;
using BRITEVEX.UserBonuses.API.Model.Dto;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model.Dto;
using BRITEVEX.Wall.Provider;
using XLog;

namespace BRITEVEX.Wall.Model {
  public class WallBonusMessageModelProvider : IWallMessageModelProvider {
    private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WallBonusMessageModelProvider));
    private readonly IWallMessageAssetsProvider _assetsProvider;

    public WallBonusMessageModelProvider(IWallMessageAssetsProvider assetsProvider) {
      _assetsProvider = assetsProvider;
    }

    public string MessageType => "Bonus";

    public async Task<IWallMessageModel> Provide(Dictionary<string, WallUserModel> usersInfo, GettingWallMessageDto messageDto, long serverTimestampMs) {
      WallMessageAssetsModel assets = await _assetsProvider.PrepareAssets(messageDto,
        WallAssetsConst.WallBonusAssets, false);
      // This is a reference comparison with the Empty instance, which the assets provider returns
      // when preparation fails.
      if (assets == WallMessageAssetsModel.Empty) {
        return WallMessageModel.Empty;
      }

      // This converts the expiry to the client clock by taking the time left relative to the
      // server and adding it to local time. For example, activeToTs 10000 with server time 4000
      // leaves 6000 ms, and a local time of 100000 gives 106000. A bonus already past its expiry
      // gives a negative remainder, so its state is Expired.
      long expirationTimeMs = messageDto.bonusData.activeToTs - serverTimestampMs;
      long clientExpirationTimeMs = DateTime.UtcNow.ToUnixTimeTotalMilliseconds() + expirationTimeMs;
      WallBonusSkuUnitModel[] skuUnitsModel = BuildSkuUnits(messageDto.bonusData.skuUnits);
      if (skuUnitsModel.IsNullOrEmpty()) {
        return WallMessageModel.Empty;
      }

      WallUserModel userModel = GetUserInfo(usersInfo, messageDto);
      if (userModel == WallUserModel.Empty) {
        Log.Error("Failed to provide Model. userInfo is empty. Skipping message");
        return WallMessageModel.Empty;
      }

      WallBonusDataModel bonusData =
        new WallBonusDataModel(messageDto.bonusData.bonusId, clientExpirationTimeMs, skuUnitsModel);
      return new WallBonusMessageModel(messageDto.channel, messageDto.timestampMs, messageDto.messageId,
        userModel, bonusData, assets);
    }

    /// <summary>
    /// Each DTO unit becomes one model in the same order. A unit with no skuData gets an amount of
    /// 0 instead of failing.
    /// </summary>
    private WallBonusSkuUnitModel[] BuildSkuUnits(UserBonusSkuUnitDto[] skuUnits) {
      if (skuUnits.IsNullOrEmpty()) {
        Log.Error("Failed to build Model. SkuUnits IsNullOrEmpty.");
        return Array.Empty<WallBonusSkuUnitModel>();
      }
      
      List<WallBonusSkuUnitModel> modelList = new List<WallBonusSkuUnitModel>(skuUnits.Length);
      foreach (var skuUnitDto in skuUnits) {
        WallBonusSkuUnitModel model = new WallBonusSkuUnitModel(skuUnitDto.skuId, skuUnitDto.skuData?.amount ?? 0);
        modelList.Add(model);
      }
      return modelList.ToArray();
    }

    /// <summary>
    /// The sender id is converted to its decimal string and looked up in usersInfo. A missing id or
    /// an id that is not in the dictionary gives WallUserModel.Empty.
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
