/*
 * Converts an array of milestone reward DTOs into a list of reward models, keeping only entries
 * that carry SKU data.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.ShinyChallenge.Common.Model;
using BRITEVEX.ShinyChallenge.Common.Service.Dto;

namespace BRITEVEX.ShinyChallenge.Common.Interactor.ModelBuilders
{
    internal class ShinyChallengeRewardsModelBuilder : IShinyChallengeRewardsModelBuilder
    {
        public List<ShinyChallengeMilestoneRewardModel> Build(MilestoneRewardDto[] dto) {
            // A null array is an error rather than an empty result, so a DTO whose reward array is
            // absent leads to an ArgumentException.
            if (dto == null)
            {
                throw new ArgumentException();
            }

            var achievedRewards = new List<ShinyChallengeMilestoneRewardModel>();

            foreach (var reward in dto)
            {
                // Null entries and entries without skuData are skipped silently, so the result can
                // be shorter than the input or empty.
                if (reward != null && reward.skuData is var rewardSkuData && rewardSkuData != null)
                {
                    var packageId = rewardSkuData.packageId;
                    var amount = rewardSkuData.amount;

                    achievedRewards.Add(new ShinyChallengeMilestoneRewardModel(reward.skuId, packageId, amount));
                }
            }

            return achievedRewards;
        }
    }
}
