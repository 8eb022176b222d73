/*
 * Declares building a dash points state model from the DTO plus bundle models and card packages
 * info.
 */
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.DashPoints.API.Dto;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.DashPoints.API.Builder
{
    public interface IDashPointsStateModelBuilder
    {
        DashPointsStateModel Build(DashPointsStateDto dto, BundleModel[] bundles, AllPackagesInfoModel cardsInfo);
    }
}
