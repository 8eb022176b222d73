namespace BRITEVEX.SkuHandler.API.Model.Data
{
    /// <summary>
    /// A machine's "mania" for a time: a duration on one machine.
    /// </summary>
    public class SkuDataGameManiaModel : SkuDataDurationModel
    {
        public SkuDataGameManiaModel(int machineId, double durationSec, string subSkuId) : base(durationSec, subSkuId)
        {
            MachineId = machineId;
        }

        public int MachineId { get; }
    }
}
