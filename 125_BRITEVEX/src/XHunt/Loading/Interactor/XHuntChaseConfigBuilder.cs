/*
 * Turns a chase DTO, the loaded bundles and the user's bonuses into a chase config. Each milestone
 * DTO becomes a milestone config whose prizes are matched to a bundle by id and to a bonus by step
 * and type. Triggers are copied, and the client display flags are resolved. Current progress
 * (dto.steps) and pass ownership are passed down to every prize, so its reward state is computed
 * at build time.
 */
using System.Collections.Generic;
using System.Linq;
using SF.Common.View.ParallaxLayout.Data;
using BRITEVEX.Bonuses.API.Models.XHunt;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.XHunt.Common.Extensions;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Service.Dto;

namespace BRITEVEX.XHunt.Loading.Interactor
{
    public class XHuntChaseConfigBuilder : IXHuntChaseConfigBuilder
    {
        public XHuntChaseConfig Build(XHuntChaseDto dto, Dictionary<string, BundleModel> bundles,
            List<UserBonus> bonuses, XHuntClientInfoDto clientInfoDto)
        {
            var milestones = dto.milestones.Select(mDto => BuildMilestone(mDto, bundles, bonuses, dto.steps, dto.hasPass))
                .ToArray();
            var triggers = dto.triggers.Select(BuildTrigger).ToArray();
            // A missing client info block means defaults: the trigger screen is shown, the payment
            // screen is shown (its flag is the inverse of hidePaymentScreen), and scrolling is
            // left-to-right.
            var showTriggerScreen = clientInfoDto == null || clientInfoDto.showTriggerScreen;
            var showPaymentScreen = clientInfoDto == null || !clientInfoDto.hidePaymentScreen;
            var scrollDirection = clientInfoDto == null ? ParallaxScrollDirection.LEFT_RIGHT : ParseScrollDirection(clientInfoDto.scrollDir);
            
            return new XHuntChaseConfig(dto.id, dto.totalSteps, milestones, triggers, showTriggerScreen, showPaymentScreen, scrollDirection);
        }

        private XHuntChaseMilestoneConfig BuildMilestone(XHuntChaseMilestoneDto mDto,
            Dictionary<string, BundleModel> bundles, List<UserBonus> bonuses, int steps, bool hasPass)
        {
            // Each prize gets this milestone's required steps and the chase's current steps, so
            // its reward state can compare the two.
            var prizes = mDto.prizes.Select(rDto => BuildPrize(rDto, bundles, bonuses, mDto.stepsRequired, steps, hasPass)).ToArray();
            return new XHuntChaseMilestoneConfig(mDto.stepsRequired, prizes);
        }
        
        private XHuntChaseMilestonePrizeConfig BuildPrize(XHuntChaseMilestoneRewardDto rDto, Dictionary<string, BundleModel> bundles, List<UserBonus> bonuses,
            int mSteps, int steps, bool hasPass)
        {
            var prizeType = XHuntChaseMilestoneTypeBuilder.Build(rDto.type);
            // A bonus matches when its step equals this milestone's required steps and its parsed
            // type equals the prize type. The first match wins, and no match leaves bonus at its
            // default, which is still passed on. XHuntChaseStateMutator.UpdatePrizes uses the same
            // rule, so the two must change together.
            var bonus = bonuses.FirstOrDefault(b =>
            {
                var bonusInfo = b.GetBonusInfo<XHuntBonusInfo>();
                var milestoneType = XHuntChaseMilestoneTypeBuilder.Build(bonusInfo.type);
                return bonusInfo.step == mSteps && prizeType == milestoneType;
            });
            // An unknown bundle id is not treated as an error: bundle is left at its default and
            // the prize is still built.
            bundles.TryGetValue(rDto.bundleId, out var bundle);
            var rewardState = XHuntMilestoneRewardStateBuilder.Build(bonus, mSteps, steps, prizeType, hasPass);
            var clientInfo = BuildClientInfo(rDto.clientInfo);
            
            return new XHuntChaseMilestonePrizeConfig(bundle, prizeType, bonus, rewardState, clientInfo);
        }

        private XHuntChasePrizeClientInfoConfig BuildClientInfo(XHuntRewardClientInfoDto cDto)
        {
            // A null client info yields a config with a null asset name instead of throwing.
            return new XHuntChasePrizeClientInfoConfig(cDto?.assetName);
        }

        private XHuntChaseTriggerConfig BuildTrigger(XHuntChaseTriggerDto tDto)
        {
            return new XHuntChaseTriggerConfig(tDto.triggerId, tDto.steps);
        }
        
        private static ParallaxScrollDirection ParseScrollDirection(string scrollDirStr)
        {
            // Matching is exact and case-sensitive, so null, "top_bottom" or any other unlisted
            // string falls through to LEFT_RIGHT.
            switch (scrollDirStr)
            {
                case "LEFT_RIGHT":
                    return ParallaxScrollDirection.LEFT_RIGHT;
                case "TOP_BOTTOM":
                    return ParallaxScrollDirection.TOP_BOTTOM;
                case "RIGHT_LEFT":
                    return ParallaxScrollDirection.RIGHT_LEFT;
                case "BOTTOM_TOP":
                    return ParallaxScrollDirection.BOTTOM_TOP;
                default:
                    return ParallaxScrollDirection.LEFT_RIGHT;
            }
        }
    }
}
