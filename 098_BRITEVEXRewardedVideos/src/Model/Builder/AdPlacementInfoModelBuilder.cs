/*
 * Builds an AdModel from a placement DTO received from the server. The DTO must be non-null and
 * have a rewards list; each reward goes through the reward builder, and rewards that come back
 * Empty are dropped. At least one reward must remain, and the placement type and the status string
 * must be supported. Every failed check logs and returns AdModel.Empty, so callers compare against
 * that value and get no exception.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.RewardedVideos.Api.Dto;
using BRITEVEX.RewardedVideos.API;
using BRITEVEX.RewardedVideos.API.Model;
using XLog;

namespace BRITEVEX.RewardedVideos.Model.Builder
{
    public interface IAdPlacementInfoModelBuilder
    {
        AdModel Build(AdPlacementInfoDto dto);
    }
}

namespace BRITEVEX.RewardedVideos.Model.Builder
{
    public class AdPlacementInfoModelBuilder : IAdPlacementInfoModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AdPlacementInfoModelBuilder");

        /// <summary>
        /// Status strings as sent in the DTO; PlacementStatusMap turns them into AdPlacementStatus
        /// values.
        /// </summary>
        private const string Active = "active";
        private const string Cooldown = "cooldown";
        private const string DailyCapReached = "daily_cap_reached";
        private const string Viewing = "viewing";

        /// <summary>
        /// Seconds added to activeInSec; a DTO with activeInSec 60 gives a model with 63.
        /// </summary>
        private const int CooldownThreshold = 3;

        private static readonly Dictionary<string, AdPlacementStatus> PlacementStatusMap = new Dictionary<string, AdPlacementStatus>
        {
            { Active, AdPlacementStatus.Active },
            { Cooldown, AdPlacementStatus.Cooldown },
            { DailyCapReached, AdPlacementStatus.CapReached },
            { Viewing, AdPlacementStatus.Viewing }
        };

        private readonly IAdRewardInfoModelBuilder _infoModelBuilder;

        public AdPlacementInfoModelBuilder(IAdRewardInfoModelBuilder infoModelBuilder)
        {
            _infoModelBuilder = infoModelBuilder;
        }

        public AdModel Build(AdPlacementInfoDto dto)
        {
            if (dto == null)
            {
                Log.Error("AdPlacementInfoDto is Null!");
                return AdModel.Empty;
            }

            if (dto.rewards == null)
            {
                Log.Warn("Rewards in AdPlacementInfoDto is Null!");
                return AdModel.Empty;
            }

            // Invalid rewards are dropped one by one: three rewards with one Empty give a model
            // with two. Rewards are built before the type check, so reward errors are logged even
            // for an unsupported type.
            var rewards = dto.rewards
                        .Select(reward => _infoModelBuilder.Build(reward))
                        .Where(model => model != AdRewardModel.Empty)
                        .ToList();

            if (rewards.Count <= 0)
            {
                Log.Error($"No valid AdRewardInfoModels for {dto.type} placeholder type!");
                return AdModel.Empty;
            }

            if (!AdPlacementStringConverter.IsPlacement(dto.type))
            {
                Log.Error($"Placement type {dto.type} isn't supported!");
                return AdModel.Empty;
            }

            // A status outside the four mapped strings rejects the whole placement.
            if (!PlacementStatusMap.ContainsKey(dto.status))
            {
                Log.Error($"Placement status {dto.status} isn't supported!");
                return AdModel.Empty;
            }

            // we add cooldown threshold value to hide button before the cooldown ends
            // it is needup because we can lose few seconds after request results processing in client before button hiding
            // and server will not allow us to collect rewarded videos in this time
            return new AdModel (
                AdPlacementStringConverter.ToPlacement(dto.type),
                PlacementStatusMap[dto.status],
                dto.activeInSec + CooldownThreshold,
                rewards,
                dto.assetId);
        }
    }
}
