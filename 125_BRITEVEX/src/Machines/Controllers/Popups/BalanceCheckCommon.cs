/*
 * Holds three public string constants that balance-check popup code shares as keys, so every
 * caller uses identical text.
 */
namespace BRITEVEX.Machines.Controllers.Popups
{
    public static class BalanceCheckCommon
    {
        public const string ShowNotEnoughCoinsPopupKey = "ShowNotEnoughCoinsPopup";
        public const string PiggyBankLastCoolDownTimeStamp = "PiggyBankLastCoolDownTimeStamp";
        public const string PiggyOfferClosedCounter = "PiggyOfferClosedCounter";
    }
}
