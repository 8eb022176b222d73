/*
 * Select-all control: the view raises a bool request and the presenter sets the checked state.
 */
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.GiftCoupons.View.SendGifts.Interface {
    public interface IGiftCouponSelectAllView : IPresenterView {
        event Action<bool> SelectAllRequest;

        void SetSelectAllChecked(bool isChecked);

        void WithSelectAll();
    }
}
