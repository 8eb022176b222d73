/*
 * Offers two Build overloads, chosen at compile time from the argument's declared type: a plain
 * milestone DTO yields a milestone model, and a DTO with a reward yields a model with a reward.
 */
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;

namespace BRITEVEX.LevelMap.Api.Builder.Contract
{
    public interface ILevelMapMilestoneModelBuilder
    {
        LevelMapLevelMilestoneModel Build(LevelMapMilestoneDto milestoneDto);
        LevelMapLevelMilestoneWithRewardModel Build(LevelMapMilestoneWithRewardDto milestoneDto);
    }
}
