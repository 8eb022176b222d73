/*
 * All rewards of one combination. Rewards and SkuModels are index-aligned, and AssetName has the
 * form "space" plus the combination id.
 */
using System.Collections.Generic;
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.WhammyMinigame.Game.Service.Model
{
    public class WhammyMinigameRewardsModel
    {
        public List<WhammyMinigameRewardModel> Rewards { get; }
        public List<SkuModel> SkuModels { get; }
        public string AssetName { get; }
    
        public WhammyMinigameRewardsModel(List<WhammyMinigameRewardModel> rewards, List<SkuModel> skuModels, string assetName)
        {
            Rewards = rewards;
            SkuModels = skuModels;
            AssetName = assetName;
        }
    }
}
