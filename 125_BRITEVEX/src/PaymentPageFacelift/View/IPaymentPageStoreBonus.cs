/*
 * Accepts a store bonus node and runs an awaitable get-more button animation.
 */
using Monosyne.Scene.V3;
using System.Threading.Tasks;

namespace BRITEVEX.PaymentPageFacelift.View
{
    public interface IPaymentPageStoreBonus
    {
        void AddStoreBonus(AbstractNode node);

        Task AnimateGetMoreBtn();
    }
}
