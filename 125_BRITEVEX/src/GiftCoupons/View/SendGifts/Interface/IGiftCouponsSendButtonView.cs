/*
 * Enables or disables the send and select buttons independently, each with its own bool.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.GiftCoupons.View.SendGifts.Interface {
    public interface IGiftCouponsSendButtonView : IPresenterView {
        void SetSendButtonEnabled(bool isEnabled);
        void SetSelectButtonEnabled(bool isEnabled);
    }
}
