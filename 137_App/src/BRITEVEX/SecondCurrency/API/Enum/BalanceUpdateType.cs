namespace BRITEVEX.SecondCurrency.API.Enum
{
    /// <summary>
    /// Why a balance changed; a view animates an update and sets a sync at once.
    /// </summary>
    public enum BalanceUpdateType
    {
        Undefined,
        Default,
        Sync,
        HardSync,
        Update,
        Immediate,
        WithAnimation,
        Manual,
        ManualUpdate,
        ReloadFullBalance,
        Settling,
        End,
        Spend,
        PaymentSpend,
        Purchase,
        InAppPurchase,
        BALANCES_UPDATE_TYPE_INAPP_PURCHASE,
        OfferPurchase,
        OfferCircle,
        BonusCollect,
        BuyButton,
        Gems
    }
}
