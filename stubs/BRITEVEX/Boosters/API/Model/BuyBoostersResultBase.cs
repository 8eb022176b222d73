// Stand-in for the boosters' purchase result (BRITEVEX.Boosters.API.Model.BuyBoostersResultBase): the booster bought
// (its SKU) and how long it runs.
using BRITEVEX.Payments.API.Model.Result;
using SF.Common.Model;

namespace BRITEVEX.Boosters.API.Model
{
    public class BuyBoostersResultBase : BuyResultBase
    {
        public SkuId Type { get; set; }

        /// <summary>Seconds until the booster ends.</summary>
        public long TimeToFinish { get; set; }
    }
}
