/*
 * Fills in the title and subtitle of an inbox group row from the group's type id. UpdateView
 * chooses one branch per type: coupon groups first build a text of distinct sender ids, and
 * outlaw, restricted-chat, compensation and cashback groups each go to their own UpdateViewImpl
 * overload. Each overload casts the view to IInboxGroupTextView and stops quietly when that cast
 * fails. Texts come from the injected ILocalizedTextsAccessor, except the cashback promo format
 * strings, which the view supplies. A type id that no branch matches leaves the view's texts as
 * they were.
 */
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions.Attributes;
using BRITEVEX.PlayerProfile.Inbox.Model.Group;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.Inbox.View.Collect;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;
using System;
using System.Linq;
using BRITEVEX.GiftCoupons.API.Model;
using System.Collections.Generic;
using BRITEVEX.Localization.API;
using BRITEVEX.PlayerProfile.Inbox.Localization;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter.Group
{
    public class InboxGroupTextsPresenter : IInboxGroupPresenter
    {
        /// <summary>
        /// Source of every localized title and subtitle, apart from the two cashback promo formats
        /// that the view supplies.
        /// </summary>
        private readonly ILocalizedTextsAccessor _textsAccessor;

        /// <summary>
        /// Filled by property injection after construction, so it is not yet set inside the
        /// constructor; UpdateView reads it only in the coupon branch.
        /// </summary>
        [Dependency]
        protected InboxLocalizationUtils InboxLocalizationUtils { get; set; }

        public InboxGroupTextsPresenter(ILocalizedTextsAccessor textsAccessor)
        {
            _textsAccessor = textsAccessor;
        }

        public void UpdateView(IInboxGroupView view, InboxGroupViewModel viewModel)
        {
            // Each case casts both the view and the group model to the types its overload expects;
            // a view without IInboxGroupTextView becomes null and the overload returns early.
            switch (viewModel.GroupModel.TypeId)
            {
                case InboxGroupTypeId.CouponGroup:
                    {
                        // Sender ids go through a HashSet, so a sender with several coupons in the
                        // group is passed only once; only Item1 of the returned tuple is used as
                        // the senders text.
                        var sendersNicknames = InboxLocalizationUtils.CreateGiftSendersListString(new HashSet<string>(viewModel.AllCoupons.Select(x => x.SenderSnId).ToArray()));
                        // The senders text is computed for every coupon group, but only the
                        // coins-coupon branch of UpdateCouponGroupView puts it into a string.
                        UpdateCouponGroupView(view, viewModel, sendersNicknames.Item1);
                    }
                    break;
                case InboxGroupTypeId.OutlawBonusGroup:
                    UpdateViewImpl(view as IInboxGroupTextView, viewModel.GroupModel as InboxOutlawGroupModel);
                    break;
                case InboxGroupTypeId.RestrictedChatGroup:
                    UpdateViewImpl(view as IInboxGroupTextView, viewModel.GroupModel as InboxRestrictedChatGroupModel);
                    break;
                case InboxGroupTypeId.Compensation:
                    UpdateViewImpl(view as IInboxGroupTextView, viewModel.GroupModel as InboxCompensationGroupModel);
                    break;
                // Type ids without their own case reach the cashback overload only when the model
                // is an InboxCashbackGroupModel; any other model leaves the view untouched.
                default:            
                    if (viewModel.GroupModel is InboxCashbackGroupModel)
                        UpdateViewImpl(view as IInboxGroupTextView, viewModel.GroupModel as InboxCashbackGroupModel);
                    break;
            }
        }

        /// <summary>
        /// Reached from UpdateView only with OutlawBonusGroup, so the first case runs there; the
        /// default sets the generic bonus-received title and subtitle for any other type id.
        /// </summary>
        private void UpdateViewImpl(IInboxGroupTextView view, InboxOutlawGroupModel groupModel)
        {
            if (view == null) return;

            switch (groupModel.TypeId)
            {
                case InboxGroupTypeId.OutlawBonusGroup:
                    view.SetTitle(_textsAccessor.GetText(InboxTextKeys.Line0OutlawBonusAwardedText));
                    // Replace swaps only the literal {0} token for the stacking value, so the
                    // localized text is not read as a composite format string and other braces in
                    // it cannot make it throw.
                    view.SetSubTitle(_textsAccessor.GetText(InboxTextKeys.Line1OutlawBonusTocoinCappingBonusText).Replace("{0}", groupModel.TocoinStacking.ToString()));
                    break;
                default:
                    view.SetTitle(_textsAccessor.GetText(InboxTextKeys.BonusReceivedTitleV2Text));
                    view.SetSubTitle(_textsAccessor.GetText(InboxTextKeys.CollectBonusCashbackBonusReceivedV2Text));
                    break;
            }
        }

        /// <summary>
        /// Same shape as the outlaw overload: RestrictedChatGroup gets its two fixed texts and any
        /// other type id gets the generic bonus-received pair.
        /// </summary>
        private void UpdateViewImpl(IInboxGroupTextView view, InboxRestrictedChatGroupModel groupModel)
        {
            if (view == null) return;

            switch (groupModel.TypeId)
            {
                case InboxGroupTypeId.RestrictedChatGroup:
                    view.SetTitle(_textsAccessor.GetText(InboxTextKeys.Line0RestrictedChatBonusAwardedText));
                    view.SetSubTitle(_textsAccessor.GetText(InboxTextKeys.Line1RestrictedChatBonusAwardedText));
                    break;
                default:
                    view.SetTitle(_textsAccessor.GetText(InboxTextKeys.BonusReceivedTitleV2Text));
                    view.SetSubTitle(_textsAccessor.GetText(InboxTextKeys.CollectBonusCashbackBonusReceivedV2Text));
                    break;
            }
        }

        private void UpdateViewImpl(IInboxGroupTextView view, InboxCompensationGroupModel groupModel)
        {
            if (view == null) return;

            switch (groupModel.TypeId)
            {
                case InboxGroupTypeId.Compensation:
                    view.SetTitle(_textsAccessor.GetText(InboxTextKeys.Line0CompensationBonusAwardedText));
                    // The subtitle is the group's own Message, shown as it is rather than looked
                    // up as a localized key.
                    view.SetSubTitle(groupModel.Message);
                    break;
                default:
                    view.SetTitle(_textsAccessor.GetText(InboxTextKeys.BonusReceivedTitleV2Text));
                    view.SetSubTitle(_textsAccessor.GetText(InboxTextKeys.CollectBonusCashbackBonusReceivedV2Text));
                    break;
            }
        }

        /// <summary>
        /// Handles four cashback type ids; a cashback model with any other type id matches no case
        /// and the view keeps its previous texts.
        /// </summary>
        private void UpdateViewImpl(IInboxGroupTextView view, InboxCashbackGroupModel groupModel)
        {
            if (view == null) return;

            // Both day values are computed on every call, but only the promo branch uses
            // promoExpiration and only the membership branch uses sixMonthExpiration.
            var promoExpiration = groupModel.BonusExpirationTs.TotalDaysWithoutTime();
            var sixMonthExpiration = groupModel.TopUpDepositTs.TotalDaysWithoutTime();

            switch (groupModel.TypeId)
            {
                case InboxGroupTypeId.CashbackBonusPromo:
                    view.SetTitle(_textsAccessor.GetText(InboxTextKeys.Line0InnerItemCashbackPromoBonusGCPText));
                    // The inner format runs first and turns the day count into a sentence, which
                    // becomes argument {1} of the outer format, with the formatted lifetime coin
                    // amount as {0}; both format strings come from the view, not the text
                    // accessor.
                    view.SetSubTitle(string.Format(
                        view.Line1CashbackPromoBonusGCPTextFormat,
                        groupModel.LifetimeCoinsAmount.ToCommaSeparatedString(),
                        string.Format(view.Line2AmountOfDaysExpirePromoBonusTextFormat, promoExpiration)
                        ));
                    break;
                case InboxGroupTypeId.CashbackBonus:
                    view.SetTitle(_textsAccessor.GetText(InboxTextKeys.Line0InnerItemMembershipBonusGCPText));
                    // Same nesting as the promo case, but both format strings come from the text
                    // accessor and the inner one gets the TopUpDepositTs day count.
                    view.SetSubTitle(string.Format(
                        _textsAccessor.GetText(InboxTextKeys.Line1MembershipBonusGCPTextFormat),
                        groupModel.LifetimeCoinsAmount.ToCommaSeparatedString(),
                        string.Format(_textsAccessor.GetText(InboxTextKeys.Line2AmountOfMonthsExpireMembershipBonusTextFormat), sixMonthExpiration)
                        ));
                    break;
                case InboxGroupTypeId.CashbackInitialBonus:
                    view.SetTitle(_textsAccessor.GetText(InboxTextKeys.Line0InnerItemMembershipStartBonusGCPText));
                    view.SetSubTitle(string.Format(_textsAccessor.GetText(InboxTextKeys.Line1MembershipStartBonusGCPTextFormat), groupModel.LifetimeCoinsAmount.ToCommaSeparatedString()));
                    break;
                case InboxGroupTypeId.CashbackBonusMemberVip:
                    view.SetTitle(_textsAccessor.GetText(InboxTextKeys.Line0InnerItemCashbackBonusGCPText));
                    view.SetSubTitle(string.Format(_textsAccessor.GetText(InboxTextKeys.Line1CoinsNoEMarkTextFormat), groupModel.LifetimeCoinsAmount.ToCommaSeparatedString()));
                    break;
            }           
        }

        /// <summary>
        /// Acts only on coupon groups; the group model is cast to InboxCouponGroupModel to read the
        /// coupon type, and coupon types other than coins and mystery gifts set nothing.
        /// </summary>
        private void UpdateCouponGroupView(IInboxGroupView view, InboxGroupViewModel viewModel, string sendersNicknames)
        {
            switch (viewModel.GroupModel.TypeId)
            {
                case InboxGroupTypeId.CouponGroup:                    
                    switch ((viewModel.GroupModel as InboxCouponGroupModel).CouponType)
                    {
                        case CouponType.CoinsCoupon:
                            // Sums CoinsAmount over every coupon in the group, for example 100 and
                            // 250 give 350; only the single-coupon subtitle shows this total.
                            int coinsAmount = viewModel.AllCoupons.Aggregate(0, (acc, coupon) => acc + coupon.CoinsAmount);
                            string coinsGroupTitle;
                            string coinsGroupSubTitle;
                            // One coupon shows its amount and sender; any other count, including
                            // zero, takes the package branch, where the count goes into the title
                            // and only the senders go into the subtitle.
                            if (viewModel.AllCoupons.Count == 1)
                            {
                                coinsGroupTitle = _textsAccessor.GetText(InboxTextKeys.Line0CoinsReceivedText);
                                coinsGroupSubTitle = string.Format(
                                    _textsAccessor.GetText(InboxTextKeys.Line1CoinsReceivedOneText),
                                    coinsAmount.ToCommaSeparatedString(),
                                    sendersNicknames
                                );
                            }
                            else
                            {
                                coinsGroupTitle = string.Format(
                                    _textsAccessor.GetText(InboxTextKeys.Line0CoinsReceivedPackageText),
                                    viewModel.AllCoupons.Count
                                );
                                coinsGroupSubTitle = string.Format(
                                    _textsAccessor.GetText(InboxTextKeys.Line1CoinsReceivedFriendsText),
                                    sendersNicknames
                                );
                            }
                            view.SetTitle(coinsGroupTitle);
                            view.SetSubTitle(coinsGroupSubTitle);
                            break;

                        case CouponType.MysteryGift:
                            string mysteryGroupTitle;
                            string mysteryGroupSubTitle;
                            // Mystery gifts show no amounts or senders; the count decides only
                            // between the single and package texts, and the package title receives
                            // the count as {0}.
                            if (viewModel.AllCoupons.Count == 1)
                            {
                                mysteryGroupTitle = _textsAccessor.GetText(InboxTextKeys.Line0MysteryGiftsReceivedText);
                                mysteryGroupSubTitle = _textsAccessor.GetText(InboxTextKeys.Line1MysteryGiftsFriendsText);
                            }
                            else
                            {
                                mysteryGroupTitle = string.Format(
                                    _textsAccessor.GetText(InboxTextKeys.Line0MysteryGiftsReceivedPackageText),
                                    viewModel.AllCoupons.Count
                                );
                                mysteryGroupSubTitle = _textsAccessor.GetText(InboxTextKeys.Line1MysteryGiftsPackageFriendsText);
                            }
                            view.SetTitle(mysteryGroupTitle);
                            view.SetSubTitle(mysteryGroupSubTitle);
                            break;
                    }
                    break;
            }
        }
    }
}
