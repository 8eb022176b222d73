/*
 * Item data holding a duration in seconds; SkuDataGameManiaModel extends it with a machine id.
 */
namespace BRITEVEX.SkuHandler.API.Model.Data
{
    public class SkuDataDurationModel : SkuDataModelBase
    {
        public SkuDataDurationModel(double durationSec, string subSkuId) : base(subSkuId)
        {
            DurationSec = durationSec;
        }

        public double DurationSec { get; }
    }
}
