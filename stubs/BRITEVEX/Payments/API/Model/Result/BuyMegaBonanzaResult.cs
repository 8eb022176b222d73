// Stand-in for the framework's Mega Bonanza mode purchase result (BRITEVEX.Payments.API.Model.Result.BuyMegaBonanzaResult): how long the
// bought booster lasts.
namespace BRITEVEX.Payments.API.Model.Result
{
    public class BuyMegaBonanzaResult : BRITEVEX.Boosters.API.Model.BuyBoostersResultBase
    {
        /// <summary>A mega bonanza booster bought (its kind; how long it lasts is the base's TimeToFinish).</summary>
        public BuyMegaBonanzaResult()
        {
            Type = SF.Common.Model.SkuId.MegaBonanza;
        }

        /// <summary>How much the booster multiplies the mega bonus (125/MegaBonus's boost-me offer).</summary>
        public double Multiplier { get; set; }
    }
}
