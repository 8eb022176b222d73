using BRITEVEX.PiggyBank.View.Indicator;
using BRITEVEX.Promotions.Contracts.View;

namespace BRITEVEX.PiggyBank.View.Factory
{
    /// <summary>The top panel's piggy button and the promotion badge on it.</summary>
    public class PiggyIndicatorViewFactoryResult
    {
        public IPiggyBankIndicator Indicator { get; set; }

        public IPiggyPromotionView Promo { get; set; }
    }
}
