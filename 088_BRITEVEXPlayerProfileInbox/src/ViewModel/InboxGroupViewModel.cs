/*
 * Wraps one inbox group model for display and tracks which of its inner items are shown, flagged
 * as last, and allowed to be collected or gifted back. The constructor builds one
 * InboxInnerViewModel per inner item, each with a reference back to this group, and marks the last
 * visible item. Removing an item updates both this list and the underlying model, while AllCoupons
 * and AllBonuses read the model again on each access. UpdateCouponsGiftBackStatus and
 * SetCollectingAllowance push server-side limits onto the flags of the coupon view models.
 */
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;
using SF.Common.Utils;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.Group;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;

namespace BRITEVEX.PlayerProfile.Inbox.ViewModel
{
    public class InboxGroupViewModel
    {
        private readonly List<InboxInnerViewModel> _innerViewModels;
        private readonly InboxGroupModel _data;
        private readonly int _amountOfVisibleInnerItems;
        private int _collectingAllowance;

        public InboxGroupViewModel(InboxGroupModel data, int amountOfVisibleInnerItems)
        {
            _data = data;
            _amountOfVisibleInnerItems = amountOfVisibleInnerItems;
            // The view-model list is built once here; later additions to the model do not appear,
            // and removals must go through RemoveInnerItem to keep both lists in step.
            _innerViewModels = data
                .GetInnerItems<InboxInnerModelBase>()
                .Select(item => new InboxInnerViewModel(item, this))
                .ToList();

            // For example, 5 items with 3 visible give VisibleItems at indexes 0 to 2, and item 2
            // gets IsLastItem.
            if (AmountOfVisibleItems > 0)
                VisibleItems.Last().IsLastItem = true;
            
            InboxExtendGiftCardsViewModel = data.InboxExtendGiftsModel != null ? new InboxExtendGiftCardsViewModel(data.InboxExtendGiftsModel.PaymentPageTemplateOptionModel) : null; 
        }
        
        public int AmountOfInnerItems => _innerViewModels.Count;
        public int AmountOfVisibleItems => VisibleItems.Count;

        public InboxExtendGiftCardsViewModel InboxExtendGiftCardsViewModel { get; private set; }

        public InboxGroupModel GroupModel => _data;

        public bool IsExpanded
        {
            get;
            set;
        }

        public List<InboxInnerViewModel> InnerItems => _innerViewModels;

        /// <summary>
        /// GetRange builds a new list on each read, with count min(visible limit, item count), so 2
        /// items with a limit of 3 give both items.
        /// </summary>
        public List<InboxInnerViewModel> VisibleItems 
            => _innerViewModels.GetRange(0, System.Math.Min(_amountOfVisibleInnerItems, _innerViewModels.Count));

        /// <summary>
        /// Clears the flag on every item, visible or not, before marking the current last visible
        /// item, so the flag moves after items are removed.
        /// </summary>
        public void ResetLastItem()
        {
            if (AmountOfInnerItems > 0)
            {
                _innerViewModels.Each(i => i.IsLastItem = false);
                VisibleItems.Last().IsLastItem = true;
            }
        }

        /// <summary>
        /// Removes the item from the view-model list and from the model but leaves IsLastItem flags
        /// as they are; ResetLastItem recomputes them.
        /// </summary>
        public void RemoveInnerItem(InboxInnerViewModel item)
        {
            _innerViewModels.Remove(item);
            _data.RemoveInnerItem(item.Data);
        }

        /// <summary>
        /// Both lists are rebuilt from the model's current inner items on every access.
        /// </summary>
        public List<InboxCouponInnerModel> AllCoupons =>
            _data.GetInnerItems<InboxInnerModelBase>().OfType<InboxCouponInnerModel>().ToList();
        public List<InboxBonusInnerModel> AllBonuses =>
            _data.GetInnerItems<InboxInnerModelBase>().OfType<InboxBonusInnerModel>().ToList();

        /// <summary>
        /// Builds one entry per coupon type found in the group, holding the sender ids of that type
        /// in list order; a sender with two coupons of the same type appears twice.
        /// </summary>
        public Dictionary<CouponType, string[]> GetAllCouponSenders()
        {
            var senders = new Dictionary<CouponType, string[]>();

            var coupons = AllCoupons;
            var couponTypes = coupons.Select(c => c.TypeId).ToHashSet();
            couponTypes.Each(typeId =>
            {
                senders[typeId] = coupons.Where(coupon => coupon.TypeId == typeId)
                    .Select(coupon => coupon.SenderSnId).ToArray();
            });

            return senders;
        }

        /// <summary>
        /// Only coupon types present in the map are touched; a coupon's gift-back is turned off
        /// when its sender is already in that type's receivers, and every coupon of the type takes
        /// the type's send-limit flag.
        /// </summary>
        public void UpdateCouponsGiftBackStatus(Dictionary<CouponType, GiftCoupons.API.Command.CouponReceiversInfo> couponsReceiversInfoMap)
        {
            foreach (var typeId in couponsReceiversInfoMap.Keys)
            {
                var coupons = _innerViewModels.Where(item =>
                    item.Data is InboxCouponInnerModel coupon && coupon.TypeId == typeId).ToList();

                coupons.Each(item =>
                    item.IsSendLimitReached = couponsReceiversInfoMap[typeId].IsSendLimitReached);

                var couponReceivers = couponsReceiversInfoMap[typeId].Receivers;
                coupons.Each(item => 
                    item.IsGiftBackEnabled = !couponReceivers.Contains((item.Data as InboxCouponInnerModel)?.SenderSnId));
            }
        }

        public int CollectingAllowance => _collectingAllowance;

        /// <summary>
        /// Stores the allowance and turns collecting on for every coupon item when it is above
        /// zero, for example 0 disables all coupons; bonus items keep their flag.
        /// </summary>
        public void SetCollectingAllowance(int amount)
        {
            _collectingAllowance = amount;

            _innerViewModels
                .Where(item => item.Data is InboxCouponInnerModel)
                .ToList()
                .Each(coupon => { coupon.IsCollectEnabled = amount > 0; });
        }
    }
}
