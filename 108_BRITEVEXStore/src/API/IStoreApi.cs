/*
 * Declares the asynchronous store call that resets a payment page by type.
 */
using System.Threading.Tasks;

namespace BRITEVEX.Store.API
{
    public interface IStoreApi
    {
        Task ResetPaymentPage(int pageTypeId);
    }
}
