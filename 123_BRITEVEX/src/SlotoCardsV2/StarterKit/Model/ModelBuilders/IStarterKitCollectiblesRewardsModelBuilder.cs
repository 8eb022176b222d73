/*
 * Builds the collectibles rewards model from all-packages info together with the array of
 * milestone models.
 */
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Model.ModelBuilders
{
    internal interface IStarterKitCollectiblesRewardsModelBuilder
    {
        StarterKitCollectiblesRewardsModel Build(AllPackagesInfoDto dto, StarterKitMilestoneModel[] milestones);
    }
}
