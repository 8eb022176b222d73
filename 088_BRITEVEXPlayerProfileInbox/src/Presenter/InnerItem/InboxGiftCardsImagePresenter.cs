/*
 * Shows the image for a gift card coupon inbox item. UpdateView requires the view to implement
 * IInboxGiftCardImageView and the data to be a coupon whose type passes IsGiftCardType. It then
 * calls the one view method that matches the coupon's gift card type.
 */
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.GiftCoupons.API;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter.InnerItem
{
    public class InboxGiftCardsImagePresenter : IInboxInnerPresenter
    {
        public void UpdateView(IInboxView view, InboxInnerViewModel viewModel, IInboxInnerTexts texts)
        {
            var giftCardView = view as IInboxGiftCardImageView;
            var couponModel = viewModel.Data as InboxCouponInnerModel;

            // Because of the IsGiftCardType check, only gift card coupons reach the switch, and
            // coins, mystery gift and other coupons leave the image unchanged.
            if (giftCardView == null || couponModel == null || !couponModel.TypeId.IsGiftCardType())
            {
                return;
            }

            switch (couponModel.TypeId)
            {
                case CouponType.GiftCardVBucks1:
                    giftCardView.SowGiftAfterPurchaseOption1();
                    break;
                case CouponType.GiftCardWinZogeld:
                    giftCardView.SowGiftAfterPurchaseOption2();
                    break;
                case CouponType.GiftCardGamerHubTopup:
                    giftCardView.SowGiftAfterPurchaseOption3();
                    break;
                case CouponType.GiftCardGooglePlayTopup:
                    giftCardView.SowGiftAfterPurchaseOption4();
                    break;
                case CouponType.GiftCardNetflix:
                    giftCardView.SowGiftAfterPurchaseOption5();
                    break;
                case CouponType.GiftCardTargetGiftCard:
                    giftCardView.SowGiftAfterPurchaseOption6();
                    break;
                case CouponType.GiftCardMGAP1:
                    giftCardView.SowGifrCardMgap();
                    break;
                // Any gift card type not listed above gets the same image as the first case, so a
                // new gift card type needs its own case here to get a different image.
                default:
                {
                    giftCardView.SowGiftAfterPurchaseOption1();
                    break;
                }
            }
        }
    }
}
