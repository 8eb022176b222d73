/*
 * Builds the SKU data for OpenMachines rewards. It validates the DTO, then wraps its machines
 * array in an open-machines model.
 */
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Model.SkuData;
using BRITEVEX.LevelMap.Api.Validator.SkuData;

namespace BRITEVEX.LevelMap.Api.Builder.SkuData
{
    public class LevelMapOpenMachinesModelBuilder : ILevelMapSkuDataModelBuilder
    {
        public LevelMapSkuId SkuId => LevelMapSkuId.OpenMachines;

        public LevelMapSkuDataModelBase Build(LevelMapSkuDataDto dto)
        {
            LevelMapOpenMachinesSkuDataDtoValidator.Validate(dto);

            // The array reference is stored as MachineIds without a copy, so later changes to the
            // DTO's array show through the model.
            return new LevelMapOpenMachinesSkuDataModel(dto.machines);
        }
    }
}
