/*
 * Checks a features data object and returns whether it passes.
 */
using BRITEVEX.FeaturesManagement.API.Dto;

namespace BRITEVEX.FeaturesManagement.Service.DataValidator {
    public interface IFeaturesManagementDataValidator {
        bool Validate(FeaturesDto dto);
    }
}
