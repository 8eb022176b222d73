/*
 * Declares turning a dash points state DTO into its state model.
 */
using BRITEVEX.DashPoints.API.Dto;
using BRITEVEX.DashPoints.API.Model;

namespace BRITEVEX.DashPoints.API.Builder
{
    public interface IDashPointsBuilder
    {
        DashPointsStateModel BuildStateModel(DashPointsStateDto dto);
    }
}
