/*
 * Send popup view that reports search text changes as strings, hosts a scroll table sized by
 * GetScrollSize and can close itself.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.GiftCoupons.View.SendGifts.Interface {
    public interface IGiftCouponSendPopupView : IPresenterView {
        event Action<string> SearchChanged;

        void AddScroll(TableNode tableNode);

        Size GetScrollSize();

        Game GetGame();

        void ClosePopup();
    }
}
