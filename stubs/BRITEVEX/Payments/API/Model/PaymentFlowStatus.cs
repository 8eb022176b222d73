// Stand-in for the framework's payment flow status (BRITEVEX.Payments.API.Model.PaymentFlowStatus): how a purchase
// flow ended. A bought purchase is Success, which the callers also read as Purchased, Paid, Completed, Complete or OK.
namespace BRITEVEX.Payments.API.Model
{
    public enum PaymentFlowStatus
    {
        Failed = 0,
        Success,
        Cancelled,
        Pending,
        Restricted,
        Blocked,
        PurchaseFailed,
        PaymentFailed,
        PurchaseOrVerifyFailed,
        UnknownByNetwork,
        HandleManually,
        CheckFailed,
        RestrictedForPayments,
        UserDeclined,
        UserPending,
        NeedRetry,
        RestrictedCountry,
        Unknown,
        AcceptFailed,
        ValidationFailed,
        /// <summary>The flow's steps as 125/MegaBonus's boost-me purchase tells them apart: the transaction not created,
        /// the store's purchase failed, the purchase not verified; bought (Succeeded, below).</summary>
        CreationFailed,
        BuyingFailed,
        VerifyingFailed,
        Purchased = Success,
        Paid = Success,
        Completed = Success,
        Complete = Success,
        OK = Success,
        /// <summary>047's spin purchase cancelled by the player (as Cancelled), bought (as Success).</summary>
        PurchaseCancelled = Cancelled,
        Finished = Success,
        Failure = Failed,
        PaymentRestricted = Restricted,
        Succeeded = Success,
        PaymentsRestricted = Restricted,
        ProcessingError,
        /// <summary>047's spin purchase: blocked for a VPN; aborted (its token cancelled).</summary>
        ErrorDueToVpn,
        Aborted,
        Canceled = Cancelled,
        VerificationFailed = VerifyingFailed,
        NotConsumed,
        /// <summary>125/Dashes' premium track purchase: not paid with SlotoBucks or cash, short of cash, bought (Ok), refused
        /// for a restricted player.</summary>
        SlotobucksOrCashFailed,
        NotEnoughCash,
        Ok = Success,
        RestrictedUser = Restricted
    }
}
