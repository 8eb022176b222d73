// Stand-in for the framework's after-purchase bonuses (BRITEVEX.Shared.Payments.Service.AfterPurchaseBonusType): the
// bonuses a payment page card may carry after its purchase.
namespace BRITEVEX.Shared.Payments.Service
{
    public enum AfterPurchaseBonusType
    {
        DrinkOnUs,
        Stash,
        FEATURE_BANK
    }
}
