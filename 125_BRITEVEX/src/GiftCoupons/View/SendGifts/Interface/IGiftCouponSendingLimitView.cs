/*
 * Sending limit view that shows a limit tooltip from text and exposes a plural text resolver, the
 * tooltip node and a fixed message string.
 */
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.GiftCoupons.View.SendGifts.Interface {
    public interface IGiftCouponSendingLimitView : IPresenterView {
        void ShowLimitTooltip(string text);

        IPluralTextResolver TextResolver { get; }
        Monosyne.Scene.V3.ContainerNode TooltipTextsNode { get; }
        string ToolTipCanSendOnlyCoinAtOnceText { get; }
    }
}
