/*
 * Hands a send-gift view model to the presenter asynchronously.
 */
using System.Threading.Tasks;
using BRITEVEX.GiftCoupons.ViewModel;

namespace BRITEVEX.GiftCoupons.Presenter {
    public interface ISendPopupPresenter {
        Task SetViewModel(SendGiftViewModel viewModel);
    }
}
