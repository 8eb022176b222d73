/*
 * Turns a cycle-finish reply into the model that the popups use, reading chest art and names from
 * the dynamic assets service. A reply lacking a reward id, a reward type or achieved chests yields
 * ClanChestsCycleFinishModel.Empty. Otherwise it first updates the asset cache for each distinct
 * valid asset id, then reads each chest's unlocked image and name. Chests whose lookups fail are
 * dropped, and the rest are packed with the reply's points, coins and the given bundle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Chests.Model.Config;
using BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model;
using Linq.Extras;
using BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Dto;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Model {
  public class ClanChestsCycleFinishModelBuilder : IClanChestsCycleFinishModelBuilder {
    private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("ClanChestsCycleFinishModelBuilder");

    private readonly IDynamicAssetsService _dynamicAssetsService;

    public ClanChestsCycleFinishModelBuilder(IDynamicAssetsService dynamicAssetsService) {
      _dynamicAssetsService = dynamicAssetsService;
    }

    public async Task<ClanChestsCycleFinishModel> Build(ClanChestsCycleFinishDto dto, Bundles.API.Model.BundleModel bundle) {
      if (dto.rewardId.IsNullOrEmpty()) {
        Log.Error("Failed to build Model. ClanChestsCycleFinishDto rewardId is IsNullOrEmpty.");
        return ClanChestsCycleFinishModel.Empty;
      }

      if (dto.rewardType.IsNullOrEmpty()) {
        Log.Error("Failed to build Model. ClanChestsCycleFinishDto rewardType is IsNullOrEmpty.");
        return ClanChestsCycleFinishModel.Empty;
      }

      if (dto.achievedChests == null) {
        Log.Error("Failed to build Model. ChestsPreviewDto is null.");
        return ClanChestsCycleFinishModel.Empty;
      }

      ChestsPreviewModel[] previewModelsTask = await ChestsPreviewModels(dto);
      if (previewModelsTask == null) {
        Log.Error("Failed to build Model. previewModelsTask.Result is null.");
        return ClanChestsCycleFinishModel.Empty;
      }
      
      return new ClanChestsCycleFinishModel(dto.coinsAmount, dto.currentClanPoints, dto.eligibleClanPoints, dto.rewardId,
                                            dto.rewardType, dto.userPoints, previewModelsTask, bundle);
    }

    /// <summary>
    /// Only valid ids are cached, and each one once: chests with ids "a", "a", "b" request ["a",
    /// "b"]. When no id is valid, no request is made.
    /// </summary>
    private Task CacheAssets(ChestsPreviewDto[] achievedChests) {
      string[] assetsToCache = achievedChests.Where(dto => AssetIdValidationModel.IsValid(dto.assetId))
                                             .Select(dto => dto.assetId)
                                             .Distinct()
                                             .ToArray();
      if (assetsToCache.IsNullOrEmpty()) {
        return Task.CompletedTask;
      }

      return _dynamicAssetsService.UpdateAssetsCacheIfNeeded(assetsToCache);
    }

    /// <summary>
    /// The cache is updated before the per-chest reads so they can be served from it. For example,
    /// with 3 chests of which one has an invalid id, at most 2 preview models come back.
    /// </summary>
    private async Task<ChestsPreviewModel[]> ChestsPreviewModels(ClanChestsCycleFinishDto dto) {
      await CacheAssets(dto.achievedChests);
      var previewModels = new List<ChestsPreviewModel>(dto.achievedChests.Length);
      foreach (ChestsPreviewDto achievedChest in dto.achievedChests) {
        if (IsPreviewDtoValid(achievedChest)) {
          string imageUrl = await _dynamicAssetsService.GetTextAssetWithCache(achievedChest.assetId, "ChestUnLocked");
          // A missing or empty image skips the chest, but the name check below skips only null, so
          // an empty name is still accepted.
          if (string.IsNullOrEmpty(imageUrl)) {
            Log.Error("Failed to build ChestsPreviewModel skipping chest. imageUrl for ChestUnLocked is IsNullOrEmpty.");
            continue;
          }

          string chestName = await _dynamicAssetsService.GetTextAssetWithCache(achievedChest.assetId, "ClanChestName");
          if (chestName == null) {
            Log.Error("Failed to build ChestsPreviewModel skipping chest. chestName for ClanChestName is null.");
            continue;
          }

          previewModels.Add(new ChestsPreviewModel(achievedChest.fromUserPoints, imageUrl, chestName));
        }
      }

      return previewModels.ToArray();
    }

    /// <summary>
    /// An invalid asset id is logged with its value and excludes that chest from the previews.
    /// </summary>
    private bool IsPreviewDtoValid(ChestsPreviewDto dto) {
      if (!AssetIdValidationModel.IsValid(dto.assetId)) {
        Log.Error("Failed to build ChestsPreviewModel. dto.assetId == " + dto.assetId);
        return false;
      }
      return true;
    }
  }
}
