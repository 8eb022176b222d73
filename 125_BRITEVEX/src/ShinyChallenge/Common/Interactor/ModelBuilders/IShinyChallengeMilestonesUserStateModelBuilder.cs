/*
 * Builds the milestones user state model from its DTO.
 */
using BRITEVEX.ShinyChallenge.Common.Model;
using BRITEVEX.ShinyChallenge.Common.Service.Dto;

namespace BRITEVEX.ShinyChallenge.Common.Interactor.ModelBuilders
{
    internal interface IShinyChallengeMilestonesUserStateModelBuilder
    {
        ShinyChallengeMilestonesUserStateModel Build(MilestoneUserStateDto dto);
    }
}
