/*
 * Builds a starter kit user state model from a milestone user state dto.
 */
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;
using BRITEVEX.SlotoCardsV2.StarterKit.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Model.ModelBuilders
{
    internal interface IUserMilestoneProgressModelBuilder
    {
        StarterKitUserStateModel Build(MilestoneUserStateDto dto);
    }
}
