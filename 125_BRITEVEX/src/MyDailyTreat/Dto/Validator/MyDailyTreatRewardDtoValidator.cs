/*
 * Rejects a null reward and a reward whose skuId equals (SkuId)~0, logging an error for each; any
 * other sku id passes.
 */
using SF.Common.Model;
using XLog;


namespace BRITEVEX.MyDailyTreat.Dto.Validator
{
    public static class MyDailyTreatRewardDtoValidator
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MyDailyTreatRewardDtoValidator));

        public static bool Validate(MyDailyTreatRewardDto dto)
        {
            if (dto == null)
            {
                Log.Error("Reward model is NULL.", null);
                return false;
            }
            // MyDailyTreatRewardModel.Empty uses this same value.
            if (dto.skuId == (SkuId) ~0)
            {
                Log.Error("Reward sku id is UNKNOWN.", null);
                return false;
            }
            return true;
        }
    }
}
