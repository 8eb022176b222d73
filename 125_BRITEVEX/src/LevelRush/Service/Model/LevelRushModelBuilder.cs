/*
 * Validates Level Rush DTOs and converts them into models, returning the matching Empty model when
 * validation fails. BuildLevelRushModel combines the DTO's level range, time left and rewards with
 * the user's current level and progress from IUserInfoProvider. BuildLevelRushSuccessModel wraps
 * the success id and its rewards. Rewards become dictionaries keyed by level, and each level's
 * rewards are keyed by SKU.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.LevelRush.API.Model;
using BRITEVEX.LevelRush.Service.Dto;
using XLog;

namespace BRITEVEX.LevelRush.Service.Model
{
    public class LevelRushModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("LevelRushModelBuilder");

        private readonly IUserInfoProvider _userInfoProvider;

        public LevelRushModelBuilder(IUserInfoProvider userInfoProvider)
        {
            _userInfoProvider = userInfoProvider;
        }

        /// <summary>
        /// autoCloseTimeOut defaults to -1, and the notification service also passes -1 when the
        /// dynamic config has no value.
        /// </summary>
        public LevelRushModel BuildLevelRushModel(LevelRushDto dto, int autoCloseTimeOut = -1)
        {
            // Validation runs first because the steps below iterate levelRewards and each entry's
            // rewards without null checks.
            if (!ValidateDto(dto)) return LevelRushModel.Empty;
            
            // The current level is read from the user info at build time, not from the DTO.
            var levelsModel = new LevelRushLevelsModel(dto.startLevel, _userInfoProvider.UserLevel, dto.finishLevel);
            var progressModel = new LevelRushProgressModel(_userInfoProvider.Progress);
            var rewardsModel = GetLevelRewards(dto.levelRewards);

            return new LevelRushModel(dto.id, levelsModel, progressModel, dto.timeLeftSec, rewardsModel, autoCloseTimeOut);
        }

        public LevelRushSuccessModel BuildLevelRushSuccessModel(LevelRushSuccessDto levelRushSuccessDto)
        {
            if (!ValidateSuccessDto(levelRushSuccessDto))
            {
                Log.Info("Incorrect dto or level rewards!");
                return LevelRushSuccessModel.Empty;
            }
            return new LevelRushSuccessModel(levelRushSuccessDto.levelUpChallengeId,
                GetRewards(levelRushSuccessDto.rewards));
        }

        private static bool ValidateSuccessDto(LevelRushSuccessDto levelRushSuccessDto)
        {
            if (levelRushSuccessDto == null)
            {
                Log.Info("Level rush success dto is null.");
                return false;
            }

            // A null rewards array would make the foreach in GetRewards throw, so it is rejected
            // here.
            if (levelRushSuccessDto.rewards.IsNullOrEmpty())
            {
                Log.Info("Level rewards list is null or empty.");
                return false;
            }

            return true;
        }
        
        private static bool ValidateDto(LevelRushDto dto)
        {
            if (dto == null)
            {
                Log.Info("Dto is empty.");
                return false;
            }

            // Checked before the finish-level search and the loop, both of which dereference
            // levelRewards.
            if (dto.levelRewards.IsNullOrEmpty())
            {
                Log.Info("Level rewards list is empty.");
                return false;
            }

            // The finish level must have a reward entry. For example, finishLevel 20 with entries
            // only for levels 15 and 18 makes All return true, so validation fails.
            if (dto.levelRewards.All(r => r.level != dto.finishLevel))
            {
                Log.Info("Can't find final reward.");
                return false;
            }

            // Every entry must carry rewards. The number in the log message is the array index,
            // not the level.
            for (int i = 0; i < dto.levelRewards.Length; i++)
            {
                if (dto.levelRewards[i].rewards.IsNullOrEmpty())
                {
                    Log.Info($"Level {i} reward info is empty.");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Each level may appear only once, because Dictionary.Add throws ArgumentException on a
        /// repeated key.
        /// </summary>
        private static Dictionary<int, LevelRushRewardsModel> GetLevelRewards(LevelRushLevelRewardsDto[] rewardsDto)
        {
            var rewardsModels = new Dictionary<int, LevelRushRewardsModel>();

            foreach (var stageRewardsDto in rewardsDto)
            {
                var level = stageRewardsDto.level;
                var stageRewardsModel = new LevelRushRewardsModel(GetRewards(stageRewardsDto.rewards));

                rewardsModels.Add(level, stageRewardsModel);
            }

            return rewardsModels;
        }

        /// <summary>
        /// Keyed by skuId, so each SKU may appear only once per list; Add throws on a repeat.
        /// </summary>
        private static Dictionary<SF.Common.Model.SkuId, LevelRushRewardDataModel> GetRewards(LevelRushRewardsDto[] rewards)
        {
            var rewardDataModels = new Dictionary<SF.Common.Model.SkuId, LevelRushRewardDataModel>();
            
            foreach (var rewardDto in rewards)
            {
                rewardDataModels.Add(rewardDto.skuId, GetRewardDataModel(rewardDto.data));
            }

            return rewardDataModels;
        }


        /// <summary>
        /// A null data object gives LevelRushRewardDataModel.Empty instead of failing the whole
        /// build.
        /// </summary>
        private static LevelRushRewardDataModel GetRewardDataModel(LevelRushRewardDataDto dto)
        {
            if (dto == null)
            {
                Log.Info("Reward data is null.");
                return LevelRushRewardDataModel.Empty;
            }

            return new LevelRushRewardDataModel(dto.mode, dto.coinsBucketMultiplier, dto.boardId, dto.rawData);
        }
    }
}
