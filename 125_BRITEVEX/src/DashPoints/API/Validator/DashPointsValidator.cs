/*
 * Accepts a dash points state only when it is non-null, has non-negative points, a non-empty asset
 * id and at least one reward, and every reward is non-null with non-negative points and a
 * non-empty bundle.
 */
using System.Linq;
using Core.Attributes;
using SF.Common.Validation;
using BRITEVEX.DashPoints.API.Dto;

namespace BRITEVEX.DashPoints.API.Validator
{
    [Dependency]
    public class DashPointsValidator : IDashPointsValidator
    {
        public bool Validate(DashPointsStateDto dto)
        {
            return dto.CheckNotNull() &&
                   dto.points.CheckIntNotLess(0) &&
                   dto.assetId.CheckStringNotEmpty() &&
                   dto.rewards.CheckArrayNotEmpty() &&
                   dto.rewards.All(reward => reward.CheckNotNull() &&
                                             reward.points.CheckIntNotLess(0) &&
                                             reward.bundle.CheckStringNotEmpty());
        }
    }
}
