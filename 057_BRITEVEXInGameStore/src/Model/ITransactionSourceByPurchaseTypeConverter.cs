/*
 * Maps an int purchase type to a TransactionSourceType, the type that the store analytics classes
 * label.
 */
namespace BRITEVEX.InGameStore.Model
{
	using Payments.API.Model;

	public interface ITransactionSourceByPurchaseTypeConverter
	{
		TransactionSourceType GetTransactionSourceType(int purchaseType);
	}
}
