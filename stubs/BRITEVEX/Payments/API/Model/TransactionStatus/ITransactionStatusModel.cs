// Stand-in for the payments framework's transaction status (BRITEVEX.Payments.API.Model.TransactionStatus): a purchase
// transaction the payments topic tells of.
namespace BRITEVEX.Payments.API.Model.TransactionStatus
{
    public interface ITransactionStatusModel
    {
        string TransactionTicket { get; }

        /// <summary>What the purchase cost.</summary>
        double Cost { get; }

        /// <summary>How much of the goods the purchase gave.</summary>
        PurchaseSpecificInfo PurchaseSpecificInfo { get; }
    }
}
