/*
 * Declares a validity check on a dash points state DTO.
 */
using BRITEVEX.DashPoints.API.Dto;
// ReSharper disable once CheckNamespace

namespace BRITEVEX.DashPoints.API.Validator
{
    public interface IDashPointsValidator
    {
        bool Validate(DashPointsStateDto dto);
    }
}
