/*
 * SKU data holding machine ids. The readonly field fixes the array reference, but not the array's
 * elements.
 */
namespace BRITEVEX.LevelMap.Api.Model.SkuData
{
    public class LevelMapOpenMachinesSkuDataModel : LevelMapSkuDataModelBase
    {
        public readonly int[] MachineIds;

        public LevelMapOpenMachinesSkuDataModel(int[] machineIds)
        {
            MachineIds = machineIds;
        }
    }
}
