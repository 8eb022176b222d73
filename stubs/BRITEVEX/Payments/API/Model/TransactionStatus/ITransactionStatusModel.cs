// Stand-in for the payments framework's transaction status (BRITEVEX.Payments.API.Model.TransactionStatus): a purchase
// transaction the payments topic tells of.
namespace BRITEVEX.Payments.API.Model.TransactionStatus
{
    public interface ITransactionStatusModel
    {
        string TransactionTicket { get; }
    }
}
