/*
 * Fills the title and subtitle of a coupon inbox item's text view, choosing the wording by coupon
 * type. UpdateView checks that the view is a text view and the item data is a coupon. It sends
 * Coins, cards and MysteryGift coupons to setters that title the item with the sender's name, and
 * any other type that IsGiftCardType accepts to the gift card setter. The two plural helpers
 * resolve a localized format from the Line0 or Line1 text set and fill it with the count.
 */
using BRITEVEX.GiftCoupons.API.Model;
using Monosyne.Common.View.TextView;
using Monosyne.Ext;
using SocialCore.Scripts.Runtime.SM.Common.Helpers.Text.PluralResolvers;
using BRITEVEX.GiftCoupons.API;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter.InnerItem
{
    public class InboxCouponInnerTextsPresenter : IInboxInnerPresenter
    {
        public void UpdateView(IInboxView view, InboxInnerViewModel viewModel,
            IInboxInnerTexts texts)
        {
            var textView = view as IInboxInnerTextView;
            var couponModel = viewModel.Data as InboxCouponInnerModel;

            // A mismatched view or a non-coupon item returns with the view untouched, so this
            // presenter can be applied to any inbox item.
            if (textView == null || couponModel == null)
            {
                return;
            }

            switch (couponModel.TypeId)
            {
                case CouponType.Coins:
                    SetCoinsData(textView, couponModel, texts);
                    // Gift-back text is set only for Coins and MysteryGift coupons; the cards case
                    // and gift card types leave it as it was.
                    textView.SetGifBackEnabledText(viewModel.IsGiftBackEnabled);
                    break;
                case CouponType.SlotoCards:
                    SetSlotocardsData(textView, couponModel, texts);
                    break;
                case CouponType.MysteryGift:
                    SetMysteryGiftData(textView, couponModel, texts);
                    textView.SetGifBackEnabledText(viewModel.IsGiftBackEnabled);
                    break;
                // Coupon types that fail IsGiftCardType reach no setter, so their title and
                // subtitle are not changed.
                default:
                {
                    var isGiftCardType = couponModel.TypeId.IsGiftCardType();
                    if (isGiftCardType)
                    {
                        SetGiftCardsData(textView, couponModel, texts);
                    }

                    break;
                }
            }
        }

        private void SetCoinsData(IInboxInnerTextView view, InboxCouponInnerModel coinsModel, IInboxInnerTexts texts)
        {
            // A null first or last name interpolates as empty, so the title keeps the separating
            // space, for example "Ann ".
            view.SetTitle($"{coinsModel.SenderFirstName} {coinsModel.SenderLastName}");
            view.SetSubTitle(string.Format(texts.Line1SentYouCoinsTextFormat, coinsModel.CoinsAmount.ToCommaSeparatedString()));
        }

        private void SetSlotocardsData(IInboxInnerTextView view, InboxCouponInnerModel model, IInboxInnerTexts texts)
        {
            view.SetTitle($"{model.SenderFirstName} {model.SenderLastName}");
            // The cards subtitle comes from the Line1 plural texts, with the pattern passed
            // exactly as written and CardsAmount as the count.
            view.SetSubTitle(GetPluralTextLine1(view, "line1InnerItem_cads_{0}", model.CardsAmount, texts));
        }

        private void SetMysteryGiftData(IInboxInnerTextView view, InboxCouponInnerModel model, IInboxInnerTexts texts)
        {
            view.SetTitle($"{model.SenderFirstName} {model.SenderLastName}");
            view.SetSubTitle(texts.Line1InnerItemSentYouMysteryGiftText);
        }

        private void SetGiftCardsData(IInboxInnerTextView view, InboxCouponInnerModel model, IInboxInnerTexts texts)
        {
            // Gift cards put the plural coins line in the title and a fixed text in the subtitle,
            // the reverse of the sender-name cases.
            view.SetTitle(GetPluralTextLine0(view, "line0InnerItem_coins_{0}", model.CoinsAmount, texts));
            view.SetSubTitle(texts.Line1InnerItemGiftCardsTextText);
        }

        private static string GetPluralTextLine0(IInboxInnerTextView textView, string pattern, double count, IInboxInnerTexts texts)
        {
            // Resolve picks a format string for count from the Line0 texts under pattern, and that
            // format's {0} placeholder then receives count formatted by ToCommaSeparatedString.
            return string.Format(textView.TextResolver.InitFromArt(texts.Line0Texts, pattern).Resolve(count), count.ToCommaSeparatedString());
        }

        private static string GetPluralTextLine1(IInboxInnerTextView textView, string pattern, double count, IInboxInnerTexts texts)
        {
            // Works like the Line0 helper but reads texts.Line1Texts.
            return string.Format(textView.TextResolver.InitFromArt(texts.Line1Texts, pattern).Resolve(count), count.ToCommaSeparatedString());
        }
    }
}
