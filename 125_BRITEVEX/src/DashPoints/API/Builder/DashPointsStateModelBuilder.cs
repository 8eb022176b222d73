/*
 * Turns a dash points state DTO into a state model. Rewards are first sorted by points and given a
 * state, their bundle and any card package info. That one array then feeds both the milestone
 * list, which pairs free and purchasable rewards sharing a points threshold, and the separate list
 * of progressive rewards. Completion everywhere compares the player's current points with each
 * threshold, and the expiry time is fixed at the moment Build runs.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.DashPoints.API.Dto;
using BRITEVEX.DashPoints.API.Enum;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.DashPoints.API.Builder;

public class DashPointsStateModelBuilder: IDashPointsStateModelBuilder
{
  public DashPointsStateModel Build(DashPointsStateDto dto, BundleModel[] bundles, AllPackagesInfoModel cardsInfo)
  {
    // Rewards must be built first because both milestone builders read the sorted, state-tagged
    // models rather than the raw DTOs.
    var builtRewards = BuildRewards(dto.rewards, dto.points, dto.purchased, bundles, cardsInfo);
    // Expiry is the current UTC time plus ttl milliseconds, so building the same DTO later yields
    // a later expiry.
    return new DashPointsStateModel(dto.points, System.DateTime.UtcNow.AddMilliseconds(dto.ttl),
      BuildMilestones(builtRewards, dto.points), 
      BuildProgressiveMilestones(builtRewards, dto.points),
      dto.purchased, dto.assetId); 
  }

  private DashPointsMilestoneModel[] BuildMilestones(DashPointsRewardModel[] rewardModels, int currentPoints)
  {
    // Rewards arrive sorted by points and GroupBy keeps first-appearance order, so groups run in
    // ascending thresholds; progressive rewards are left out here, and every group holds at least
    // one free or purchasable reward.
    var allMilestones = rewardModels.Where(r => r.Type == DashPointsRewardType.Free || r.Type == DashPointsRewardType.Purchasable).GroupBy(r => r.PointsNeeded).ToArray();
    var returnMilestones = new List<DashPointsMilestoneModel>(allMilestones.Length);
    // Numbering starts at 0 only when the lowest group needs zero points; for example thresholds
    // 0, 100, 250 give indices 0, 1, 2, while 100, 250 give 1, 2.
    var index = IsMilestoneZeroPresent(allMilestones) ? 0 : 1;
    for (var i = 0; i < allMilestones.Length; i++)
    {
      var rewardGroup = allMilestones[i];
      // Only the first reward of each type in a group is kept, so further rewards of the same type
      // at the same threshold are dropped.
      var free = rewardGroup.FirstOrDefault(rm => rm.Type == DashPointsRewardType.Free);
      var purchase = rewardGroup.FirstOrDefault(rm => rm.Type == DashPointsRewardType.Purchasable);
      var needed = free != null ? free.PointsNeeded : purchase != null ? purchase.PointsNeeded : 0;
      var isCompleted = currentPoints >= needed;
      returnMilestones.Add(new DashPointsMilestoneModel(index, needed,  free ?? DashPointsRewardModel.Empty, 
        purchase ?? DashPointsRewardModel.Empty, isCompleted));
      index++;
    }
    return returnMilestones.ToArray();
  }

  private DashPointsProgressiveMilestoneModel[] BuildProgressiveMilestones(DashPointsRewardModel[] rewardModels, int currentPoints)
  {
    var progressiveRewards = rewardModels.Where(r => r.Type == DashPointsRewardType.Progressive).ToArray();
    var returnMilestone = new List<DashPointsProgressiveMilestoneModel>(progressiveRewards.Length);
    foreach (var milestone in progressiveRewards)
    {
      // Completed when the points needed are at most the current points, the same rule the regular
      // milestones use.
      returnMilestone.Add(new DashPointsProgressiveMilestoneModel(milestone, milestone.PointsNeeded <= currentPoints, milestone.PointsNeeded));
    }
    return returnMilestone.ToArray();
  }

  /// <summary>
  /// Repeats the threshold lookup of BuildMilestones on the first group only; an empty list counts
  /// as having no zero milestone.
  /// </summary>
  private bool IsMilestoneZeroPresent(IGrouping<int, DashPointsRewardModel>[] allMilestones)
  {
    if (allMilestones.Length == 0)
    {
      return false;
    }
    var free = allMilestones[0].FirstOrDefault(rm => rm.Type == DashPointsRewardType.Free);
    var purchase = allMilestones[0].FirstOrDefault(rm => rm.Type == DashPointsRewardType.Purchasable);
    var needed = free != null ? free.PointsNeeded : purchase != null ? purchase.PointsNeeded : 0;
    return needed == 0;
  }
  
  private DashPointsRewardModel[] BuildRewards(DashPointsRewardDto[] rewards, int currentPoints, bool isPremiumPurchased, BundleModel[] bundles, AllPackagesInfoModel cardsInfo)
  {
    // The Select index i is the position after sorting by points, so it follows threshold order,
    // not the order of rewards in the DTO.
    return rewards.OrderBy(reward => reward.points).Select((r, i) =>
    {
      var state = GetStateForReward(r, currentPoints, isPremiumPurchased);
      var bundle = bundles.FirstOrDefault(b => b.Id == r.bundle) ?? BundleModel.Empty;
      var cardsPackageInfo = PackageInfoModel.Empty;
      if (bundle != null)
      {
        // A bundle contributes card package info only when its SKU unit with id "43" carries
        // SlotoCard data; the package is matched by comparing its id as a string, and any miss
        // falls back to PackageInfoModel.Empty.
        var bundleData = bundle.AllSkuUnits.FirstOrDefault(sku => sku.SkuId == "43")?.Data;
        if (bundleData is SkuDataSlotoCardModel cardsBundleData)
        {
          cardsPackageInfo = cardsInfo.Info.FirstOrDefault(c => c.PackageId.ToString() == cardsBundleData.PackageId) ?? PackageInfoModel.Empty;
        }
      }
      return new DashPointsRewardModel(r.points, r.bundle, r.reward, r.type, i, state, bundle, cardsPackageInfo);
    }).ToArray();
  }

  /// <summary>
  /// Checks run in priority order: a purchasable reward without the premium purchase is Locked even
  /// when reached or collected; otherwise being unreached beats being collected, so 50 points
  /// against a 100-point free reward gives NotReached whatever the collected flag says.
  /// </summary>
  private DashPointsRewardState GetStateForReward(DashPointsRewardDto dto, int currentPoints, bool isPremiumPurchased)
  {
    if (dto.type == DashPointsRewardType.Purchasable && !isPremiumPurchased)
    {
      return DashPointsRewardState.Locked;
    }
      
    if (dto.points > currentPoints)
    {
      return DashPointsRewardState.NotReached;
    }

    if (!dto.collected)
    {
      return DashPointsRewardState.CollectAvailable;
    }
      
    return DashPointsRewardState.Collected;
  }
}
