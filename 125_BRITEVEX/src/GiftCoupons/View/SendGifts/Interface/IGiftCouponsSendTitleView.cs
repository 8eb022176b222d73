/*
 * Send popup title view that sets the title and the limit text. It also exposes a plural resolver,
 * the limit title node, title strings for gift back, coins, cards and mystery sends, and a card
 * limit string.
 */
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.GiftCoupons.View.SendGifts.Interface {
    public interface IGiftCouponsSendTitleView : IPresenterView {
        void SetTitle(string text);
        void ShowLimitText(string text);
        IPluralTextResolver TextResolver { get; }
        Monosyne.Scene.V3.Layout.BoundsLayoutElementNode LimitTitleNode { get; }
        string TitleGiftBackText { get; }
        string TitleSendCoinsText { get; }
        string TitleSendSlotoCardsText { get; }
        string TitleSendMysteryText { get; }
        string LimitSendCardsText { get; }
    }
}
