/*
 * Turns level service DTOs into models. Build maps level info to a UserInfoModel and returns the
 * shared Empty instance when the DTO or its progress is null. BuildRewards totals the coin and XP
 * rewards of a level-up reply.
 */
using BRITEVEX.Contracts.UserInfo;
using System;
using System.Globalization;
using SF.Common.Model;
using BRITEVEX.UserInfo.Api.Dto;
using BRITEVEX.UserInfo.Extension;

namespace BRITEVEX.UserInfo.Model
{
    public class UserInfoModelBuilder : IUserInfoModelBuilder
    {
        public UserInfoModel Build(UserLevelInfoDto dto, string reward = null )
        {
            if (dto?.progress == null)
            {
                return UserInfoModel.Empty;
            }

            var level = dto.level;
            var experience = dto.experience;
            var xpToNextLevel = dto.progress.xpLeft;
            // Caps percent at 100, so a server value of 120 becomes 100 and still allows level up.
            var percentToNextLevel = Math.Min(dto.progress.percent, UserInfoModel.MaxPercent);
            var nextLevelReward = reward;
            
            if (reward == null)
            {
                // With no reward text given, the coin total from nextRewards is formatted with no
                // decimals; 1500 becomes "1500".
                nextLevelReward = dto.nextRewards.GetRewardAmount(SkuId.Coins).ToString("F0", CultureInfo.InvariantCulture);
            }

            return new UserInfoModel(level, experience, xpToNextLevel, percentToNextLevel, nextLevelReward);
        }

        public LevelUpRewards BuildRewards(UserLevelUpDto dto)
        {
            var coins = dto.levelUpRewards.GetRewardAmount(SkuId.Coins);
            // The XP total is truncated to an int.
            var xp = (int) dto.levelUpRewards.GetRewardAmount(SkuId.Xp);
            // A missing share token becomes an empty string.
            var token = dto.shareToken ?? string.Empty;
            return new LevelUpRewards(coins, xp, token);
        }
    }
}
