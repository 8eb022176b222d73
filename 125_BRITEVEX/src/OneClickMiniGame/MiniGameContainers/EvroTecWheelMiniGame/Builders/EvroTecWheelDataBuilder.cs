/*
 * Turns mini-game service responses into the wheel's start and click models. Each reward carries
 * an info value that is rendered to a JSON string and read into small anonymous shapes. Rewards
 * with sku 149 supply the day id (skuData.dayOfWeek) and, on play, the result string. Rewards with
 * the configured points sku supply a sector's value. Throughout, -1 means "not found".
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using OneClickMiniGame.MiniGameContainers.EvroTecWheelMiniGame.Model;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.MiniGameService.API.Model.Dto;

namespace OneClickMiniGame.MiniGameContainers.EvroTecWheelMiniGame.Builders {
    public class EvroTecWheelDataBuilder : IMinigameDataBuilder<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto, EvroTecWheelStartModel, EvroTecWheelClickModel> {
        /// <summary>
        /// The sku whose rewards carry the day id and the result string handed on as reward data.
        /// </summary>
        private const int PinDayMoveSkuId = 149;
        private const int FunPointsSkuId = 157;
        /// <summary>
        /// The sku whose skuValue becomes a preview sector's displayed value. It is fixed for the
        /// builder's lifetime.
        /// </summary>
        private readonly int _pointsSkuId;

        /// <summary>
        /// Defaults to sku 157 when no other points sku is given.
        /// </summary>
        public EvroTecWheelDataBuilder(int pointsSkuId = EvroTecWheelDataBuilder.FunPointsSkuId) {
            _pointsSkuId = pointsSkuId;
        }

        /// <summary>
        /// Creates one sector per wedge in response order, built as (wedgeId, points, dayId).
        /// Either value is -1 when its sku is absent from that wedge's rewards.
        /// </summary>
        public EvroTecWheelStartModel BuildStartDto(MiniGameServiceApiPreviewDto response) {
            var sectors = new List<WheelSectorInfo>();
            foreach(GameWedgeDto wedge in response.wedges) {
                int dayId = GetDayIdFromPreviewDto(wedge.rewards);
                int points = GetSectorValueFromPreviewDto(wedge.rewards, _pointsSkuId);
                sectors.Add(new WheelSectorInfo(wedge.wedgeId, points, dayId));
            }

            return new EvroTecWheelStartModel(MiniGameStartState.Default, sectors);
        }
        /// <summary>
        /// startDto is not read. The value is wedgeId+1 rather than the points from the preview;
        /// for example, wedge 2 gives value 3.
        /// </summary>
        public EvroTecWheelClickModel BuildClickDto(MiniGameServiceApiPlayDto response, EvroTecWheelStartModel startDto) {
            int sectorValue = response.wedgeId+1;
            var sectors = new WheelSectorInfo(response.wedgeId, sectorValue, GetDayIdFromPlayDto(response.rewards));
            string miniGameRewardData = GetRewardsFromPlayDto(response.rewards);

            return new EvroTecWheelClickModel(MiniGameClickState.WaitAnimation, sectors, miniGameRewardData);
        }
        
        /// <summary>
        /// Returns the first reward's value that is not -1, or -1 when rewards is empty or no
        /// reward matches. A match whose skuValue is itself -1 counts as no match, and the search
        /// continues.
        /// </summary>
        private static int GetSectorValueFromPreviewDto(GameWedgeRewardDto[] rewards, int pointsSkuId) {
            int sectorValue = -1;
            foreach(GameWedgeRewardDto reward in rewards) {
                sectorValue = GetSectorValueFromInfo(reward.info.ToString(), pointsSkuId);
                if(sectorValue!= -1) {
                    break;
                }
            }

            return sectorValue;
        }

        /// <summary>
        /// Returns skuValue only when skuId equals the given points sku; otherwise it returns -1.
        /// </summary>
        private static int GetSectorValueFromInfo(string info, int pointsSkuId) {
            int sectorValue = -1;
            var rewardInfo = JsonConvert.DeserializeAnonymousType(info, new { skuId = -1, skuValue = -1 });
            if(rewardInfo.skuId == pointsSkuId) {
                sectorValue = rewardInfo.skuValue;
            }

            return sectorValue;
        }

        /// <summary>
        /// Same first-match search as the value lookup, but for the day id over preview wedge
        /// rewards.
        /// </summary>
        private static int GetDayIdFromPreviewDto(GameWedgeRewardDto[] rewards) {
            int dayId = -1;
            foreach(GameWedgeRewardDto reward in rewards) {
                dayId = GetDayIdFromInfo(reward.info.ToString());
                if(dayId != -1) {
                    break;
                }
            }

            return dayId;
        }

        /// <summary>
        /// Same day-id search over the play response's rewards, which have a different element type
        /// from the preview ones.
        /// </summary>
        private static int GetDayIdFromPlayDto(RewardDto[] rewards) {
            int dayId = -1;
            foreach(RewardDto reward in rewards) {
                dayId = GetDayIdFromInfo(reward.info.ToString());
                if(dayId != -1) {
                    break;
                }
            }

            return dayId;
        }

        /// <summary>
        /// Parsing happens in two stages: skuData is read as a loose object, then its string form
        /// is parsed again for dayOfWeek. For example, {"skuId":149,"skuData":{"dayOfWeek":3}}
        /// yields 3, and any other skuId yields -1.
        /// </summary>
        private static int GetDayIdFromInfo(string info) {
            int dayId = -1;
            var skuFromInfo = JsonConvert.DeserializeAnonymousType(info, new { skuId = -1, skuData = new object() });
            if(skuFromInfo.skuId == PinDayMoveSkuId) {
                var pinDayMoveReward = JsonConvert.DeserializeAnonymousType(skuFromInfo.skuData.ToString(), new { dayOfWeek = -1 });
                dayId = pinDayMoveReward.dayOfWeek;
            } 

            return dayId;
        }

        /// <summary>
        /// Returns the result string of the first sku 149 reward, or an empty string when none is
        /// present.
        /// </summary>
        private static string GetRewardsFromPlayDto(RewardDto[] rewards) {
            string rewardsJson = string.Empty;
            foreach(RewardDto reward in rewards) {
                var skuFromInfo = JsonConvert.DeserializeAnonymousType(reward.info.ToString(), new {skuId = -1, result = string.Empty});
                if(skuFromInfo.skuId == PinDayMoveSkuId) {
                    rewardsJson = skuFromInfo.result;
                    break;
                }
            }

            return rewardsJson;
        }
    }
}
