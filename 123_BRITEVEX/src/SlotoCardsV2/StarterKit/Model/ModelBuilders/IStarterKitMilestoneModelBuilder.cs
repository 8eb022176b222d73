/*
 * Builds one milestone model from its dto, an int id and four flags: achieved, last achieved, next
 * to achieve and final.
 */
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;
using BRITEVEX.SlotoCardsV2.StarterKit.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Model.ModelBuilders
{
    internal interface IStarterKitMilestoneModelBuilder
    {
        StarterKitMilestoneModel Build(MilestoneDto dto, int id,
            bool isAchieved, bool isLastAchieved, bool isNextToAchieve, bool isFinal);
    }
}
