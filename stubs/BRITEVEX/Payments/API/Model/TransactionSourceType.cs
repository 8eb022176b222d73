// Stand-in for the framework's purchase sources (BRITEVEX.Payments.API.Model.TransactionSourceType). 009's
// PowerUpPaymentRequestModel carries one.
namespace BRITEVEX.Payments.API.Model
{
    public enum TransactionSourceType
    {
        CashbackIcon,
        PIGGYBANK,
        PiggyBankPopup
    }
}
