/*
 * Contract that checks a grid configuration DTO, answering with a bool.
 */
using BRITEVEX.SlotoStore.DynamicAssets.Dto;

namespace BRITEVEX.SlotoStore.DynamicAssets.Validation
{
    public interface ISlotoStoreDynamicAssetsValidator
    {
        bool ValidateGridConfiguration(SlotoStoreGridConfigurationDto dto);
    }
}
