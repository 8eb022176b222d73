/*
 * Builds the grid model from a grid configuration DTO plus a builder parameter object.
 */
using BRITEVEX.SlotoStore.DynamicAssets.Dto;

namespace BRITEVEX.SlotoStore.ViewModel.Builder.Interfaces
{
    public interface ISlotoStoreGridModelBuilder
    {
        SlotoStoreGridModel Build(SlotoStoreGridConfigurationDto gridConfiguration, SlotoStoreGridModelBuilderParam builderParam);
    }
}
