/*
 * Turns a features data object into the features model.
 */
using BRITEVEX.FeaturesManagement.API.Dto;
using BRITEVEX.FeaturesManagement.API.Model;

namespace BRITEVEX.FeaturesManagement.Service.ModelsBuilder {
    public interface IFeaturesManagementModelsBuilder {
        FeaturesModel Build(FeaturesDto dto);
    }
}
