/*
 * Sets which action buttons a bonus, coupon, mystery gift or promo code inbox item shows, and
 * whether collect and play are enabled. UpdateView works out five visibility flags from the item's
 * DataSourceType and its concrete model, then passes them all to the view in one call. It finishes
 * by setting both button states from IsCollectEnabled and bonus expiry.
 */
using BRITEVEX.GiftCoupons.API;
using BRITEVEX.PlayerProfile.Inbox.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter.InnerItem
{
    public class InboxInnerButtonsPresenter : IInboxInnerPresenter
    {
        public void UpdateView(IInboxView view, InboxInnerViewModel viewModel, IInboxInnerTexts texts)
        {
            var buttonsView = view as IInboxButtonsView;
            // viewModel may be null here, but the later viewModel reads are reached only when Data
            // was non-null, so viewModel is non-null by then.
            var inboxData = viewModel?.Data;

            if (buttonsView == null || inboxData == null)
            {
                return;
            }

            // Every flag starts false, so a source type with no case in the switch shows no play,
            // back, status-limit, mini-game or promo button.
            var isPlayVisible = false;
            var isExpired = false;
            var isBackVisible = false;
            var isStatusLimit = false;
            var isMiniGame = false;
            var isPromoInbox = false;

            switch (inboxData.DataSourceType)
            {
                case InboxItemDataSourceType.Bonus:
                    var bonusItem = inboxData as InboxBonusInnerModel;
                    if (bonusItem == null)
                    {
                        return;
                    }

                    isExpired = bonusItem.IsExpired;
                    isMiniGame = bonusItem.IsMiniGame;
                    // A mini-game bonus shows the mini-game button in place of play.
                    isPlayVisible = !bonusItem.IsMiniGame;

                    break;
                case InboxItemDataSourceType.Coupon:
                    var couponItem = inboxData as InboxCouponInnerModel;
                    if (couponItem == null)
                    {
                        return;
                    }

                    // Only Coins and MysteryGift coupons can show the back button, and only when
                    // gift back is enabled and the send limit is not reached.
                    if (couponItem.TypeId == GiftCoupons.API.Model.CouponType.Coins ||
                        couponItem.TypeId == GiftCoupons.API.Model.CouponType.MysteryGift)
                    {
                        isPlayVisible = true;
                        isBackVisible = viewModel.IsGiftBackEnabled && !viewModel.IsSendLimitReached;
                    }
                    else if (couponItem.TypeId.IsGiftCardType())
                    {
                        isPlayVisible = true;
                    }
                    else if (couponItem.TypeId == GiftCoupons.API.Model.CouponType.SlotoCards)
                    {
                        // The cards coupon shows the status-limit button and no play button, and
                        // coupon types matched by no branch show no buttons.
                        isStatusLimit = true;
                    }

                    break;
                case InboxItemDataSourceType.MysteryGift:
                    isPlayVisible = true;
                    break;
                case InboxItemDataSourceType.PromoCode:
                    isPromoInbox = true;
                    break;
            }

            buttonsView.SetButtonVisibility(isPlayVisible, isBackVisible, isStatusLimit, isMiniGame, isPromoInbox);
            // Expiry is set only for bonuses, so coupon and other items are enabled by
            // IsCollectEnabled alone; collect and play always get the same state.
            buttonsView.SetCollectButtonState(viewModel.IsCollectEnabled && !isExpired);
            buttonsView.SetPlayButtonState(viewModel.IsCollectEnabled && !isExpired);
        }
    }
}
