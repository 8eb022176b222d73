/*
 * Item data with a whole-number amount and a machine id kept as a string.
 */
namespace BRITEVEX.SkuHandler.API.Model.Data
{
    public class SkuDataMedalSpinsModel : SkuDataModelBase
    {
        public SkuDataMedalSpinsModel(int amount, string machineId, string subSkuId) : base(subSkuId)
        {
            Amount = amount;
            MachineId = machineId;
        }

        public int Amount { get; }

        /// <summary>
        /// A string here, unlike SkuDataGameManiaModel's int MachineId.
        /// </summary>
        public string MachineId { get; }
    }
}
