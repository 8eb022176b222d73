// Stand-in for the framework's Star Dice booster purchase result (BRITEVEX.Payments.API.Model.Result.BuyStarDiceResult): how long the
// bought booster lasts.
namespace BRITEVEX.Payments.API.Model.Result
{
    public class BuyStarDiceResult : BuyResultBase
    {
        /// <summary>Seconds until the booster ends.</summary>
        public int TimeToFinish { get; set; }
    }
}
