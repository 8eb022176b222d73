// Stand-in for the promo codes service's reward kinds (BRITEVEX.PromoCodes.API.Model.RewardType): what a promo code
// gives when it is redeemed.
namespace BRITEVEX.PromoCodes.API.Model
{
    public enum RewardType
    {
        Coin,
        MultiCoins,
        Gem,
        Gems,
        LuckySpinStarterPack,
        AssistantStarterPack,
        WizardEnergyRush,
        CoinPackage,
        /// <summary>An extra reward of a purchase (the piggy's break).</summary>
        Extra,
        /// <summary>No reward kind (a purchase that is no promo code's reward: 125/SlotoStore's coins purchase).</summary>
        None
    }
}
