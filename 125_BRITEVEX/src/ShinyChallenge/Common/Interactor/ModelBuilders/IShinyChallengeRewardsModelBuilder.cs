/*
 * Declares the contract that converts an array of milestone reward DTOs into a list of milestone
 * reward models.
 */
using JetBrains.Annotations;
using BRITEVEX.ShinyChallenge.Common.Model;
using BRITEVEX.ShinyChallenge.Common.Service.Dto;
using System.Collections.Generic;

namespace BRITEVEX.ShinyChallenge.Common.Interactor.ModelBuilders
{
    [UsedImplicitly]
    internal interface IShinyChallengeRewardsModelBuilder
    {
        List<ShinyChallengeMilestoneRewardModel> Build(MilestoneRewardDto[] dto);
    }
}
