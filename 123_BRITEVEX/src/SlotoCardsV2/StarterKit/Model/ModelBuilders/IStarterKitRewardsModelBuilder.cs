/*
 * Turns an array of milestone reward dtos into a list of milestone reward models.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;
using BRITEVEX.SlotoCardsV2.StarterKit.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Model.ModelBuilders
{
    internal interface IStarterKitRewardsModelBuilder
    {
        List<StarterKitMilestoneRewardModel> Build(MilestoneRewardDto[] dto);
    }
}
