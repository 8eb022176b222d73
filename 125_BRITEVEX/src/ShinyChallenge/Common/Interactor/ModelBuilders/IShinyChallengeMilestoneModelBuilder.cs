/*
 * Builds a milestone model from its DTO, an id and three flags: achieved, last achieved and next
 * to achieve.
 */
using BRITEVEX.ShinyChallenge.Common.Model;
using BRITEVEX.ShinyChallenge.Common.Service.Dto;

namespace BRITEVEX.ShinyChallenge.Common.Interactor.ModelBuilders
{
    internal interface IShinyChallengeMilestoneModelBuilder
    {
        ShinyChallengeMilestoneModel Build(MilestoneDto dto, int id, bool isAchieved, bool isLastAchieved, bool isNextToAchieve);
    }
}
