// Stand-in for the framework's Level Boom booster (the booster shot) purchase result (BRITEVEX.Payments.API.Model.Result.BuyLevelBoomResult): how long the
// bought booster lasts.
namespace BRITEVEX.Payments.API.Model.Result
{
    public class BuyLevelBoomResult : BuyResultBase
    {
        /// <summary>Seconds until the booster ends.</summary>
        public int TimeToFinish { get; set; }
    }
}
