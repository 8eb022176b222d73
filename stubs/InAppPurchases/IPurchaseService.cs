// Stand-in for the in-app purchases framework's store contract (InAppPurchases.IPurchaseService): buying products
// in one store, fulfilling (consuming) what was bought and listing what is owned.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace InAppPurchases
{
    public interface IPurchaseService<TPurchase, TExtra> where TPurchase : Purchase
    {
        /// <summary>Connects to the store; true when it sells one-time products.</summary>
        Task<bool> Initialize();

        /// <summary>Asks the store for the product; the purchase says whether it was bought.</summary>
        Task<TPurchase> Purchase(string productName, TExtra extra);

        /// <summary>Whether the player owns the product and it has not been fulfilled.</summary>
        Task<bool> IsUnfulfilled(string productName);

        /// <summary>Tells the store the game has granted the purchase (consumes or acknowledges it).</summary>
        Task<bool> Fulfill(TPurchase purchase, bool recovery);

        /// <summary>The one-time products the player owns and that were not fulfilled.</summary>
        Task<IList<TPurchase>> GetPurchases(bool recovery);

        Task<bool> IsAvailable(string productName);

        Task<IList<TPurchase>> GetSubscriptions();

        Task<TPurchase> ProcessPendingPurchase(string productName, TExtra extra);

        IEnumerable<string> GetPendingPurchases();
    }
}
