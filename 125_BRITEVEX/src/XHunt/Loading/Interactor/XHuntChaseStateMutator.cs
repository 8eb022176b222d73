/*
 * Refreshes an existing chase state in place after bonuses or pass ownership change. Every prize
 * of every milestone config has its bonus rematched and its reward state recomputed, and then the
 * pass flag is copied. A small parser maps milestone type strings to enum values and is shared
 * with the config builder.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Bonuses.API.Models.XHunt;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.XHunt.Common.Extensions;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Service.Dto;

namespace BRITEVEX.XHunt.Loading.Interactor
{
    public class XHuntChaseStateMutator : IXHuntChaseStateMutator
    {
        public void UpdatePrizes(XHuntChaseState model, XHuntChaseDto dto, List<UserBonus> bonuses)
        {
            foreach (var milestone in model.Config.Milestones)
            {
                foreach (var prize in milestone.Prizes)
                {
                    var bonus = bonuses.FirstOrDefault(b =>
                    {
                        var bonusInfo = b.GetBonusInfo<XHuntBonusInfo>();
                        var milestoneType = XHuntChaseMilestoneTypeBuilder.Build(bonusInfo.type);
                        return bonusInfo.step == milestone.StepsRequired && prize.Type == milestoneType;
                    });

                    // Progress comes from model.Steps rather than the DTO, while pass ownership
                    // comes from the DTO. The state's HasPass is updated only after the loop.
                    var rewardState = XHuntMilestoneRewardStateBuilder.Build(bonus, milestone.StepsRequired, model.Steps, prize.Type, dto.hasPass);
                    prize.SetRewardState(rewardState);
                    prize.Bonus = bonus;
                }
            }

            model.HasPass = dto.hasPass;
        }
    }
    
    public static class XHuntChaseMilestoneTypeBuilder
    {
        public static XHuntChaseMilestoneType Build(string typeStr)
        {
            // Only "PASS" maps to Paid; "FREE", null and any unknown string all map to Free.
            switch (typeStr)
            {
                case "FREE":
                    return XHuntChaseMilestoneType.Free;
                case "PASS":
                    return XHuntChaseMilestoneType.Paid;
                default:
                    return XHuntChaseMilestoneType.Free;
            }
        }
    }
}
