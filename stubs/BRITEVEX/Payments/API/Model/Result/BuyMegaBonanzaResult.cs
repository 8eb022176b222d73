// Stand-in for the framework's Mega Bonanza mode purchase result (BRITEVEX.Payments.API.Model.Result.BuyMegaBonanzaResult): how long the
// bought booster lasts.
namespace BRITEVEX.Payments.API.Model.Result
{
    public class BuyMegaBonanzaResult : BuyResultBase
    {
        /// <summary>Seconds until the booster ends.</summary>
        public int TimeToFinish { get; set; }
    }
}
