/*
 * Describes one inbox group: its type, whether it shows inner items, and the filters that decide
 * which items it accepts. The constructor numbers the filters by their position and files each
 * into a lookup keyed by bonus type, coupon type, data source or data sub-source. To test an item,
 * GetFilter picks exactly one lookup from the item's model type and key, and that filter's
 * IsValidModel decides. The filter's number becomes the item's priority.
 */
using System.Collections.Generic;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.Group;
using BRITEVEX.PlayerProfile.Inbox.Model.Inbox;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;

namespace BRITEVEX.PlayerProfile.Inbox.Model.Configuration
{
    public class InboxGroupConfiguration
    {
        public readonly InboxGroupType GroupType;
        public readonly bool ShowInnerItems;

        private readonly Dictionary<CouponType, InboxCouponFilter> _couponFilters =
            new Dictionary<CouponType, InboxCouponFilter>();

        private readonly Dictionary<BonusTypeId, InboxBonusFilter> _bonusFilters =
            new Dictionary<BonusTypeId, InboxBonusFilter>();

        private readonly Dictionary<InboxItemDataSourceType, InboxSpecificSourceFilter> _specificSourceTypes =
            new Dictionary<InboxItemDataSourceType, InboxSpecificSourceFilter>();

        private readonly Dictionary<InboxItemDataSubSourceType, InboxSpecificSubSourceFilter> _specificSubSourceTypes =
            new Dictionary<InboxItemDataSubSourceType, InboxSpecificSubSourceFilter>();

        public InboxGroupConfiguration(InboxGroupType groupType, bool showInnerItems, params InboxFilterBase[] filters)
        {
            GroupType = groupType;
            ShowInnerItems = showInnerItems;
            
            for (var i = 0; i < filters.Length; i++)
            {
                var filter = filters[i];
                // Priority is the filter's position in the argument list, so earlier filters sort
                // their items first. Example: (bonusFilter, couponFilter, sourceFilter) gives
                // priorities 0, 1 and 2.
                filter.Priority = i;
                
                var bonusFilter = filter as InboxBonusFilter;
                if (bonusFilter != null)
                {
                    // Dictionary.Add throws ArgumentException on a duplicate key, so two filters
                    // for the same bonus type, coupon type, source or sub-source in one group make
                    // the constructor throw.
                    _bonusFilters.Add(bonusFilter.BonusType, bonusFilter);
                    continue;
                }

                var couponFilter = filter as InboxCouponFilter;
                if (couponFilter != null)
                {
                    // A coupon filter is registered under each of its types, so all of them share
                    // its single priority.
                    foreach (var type in couponFilter.Types)
                    {
                        _couponFilters.Add(type, couponFilter);
                    }
                    continue;
                }

                var specificSourceTypes = filter as InboxSpecificSourceFilter;
                if (specificSourceTypes != null)
                {
                    _specificSourceTypes.Add(specificSourceTypes.Source, specificSourceTypes);
                    continue;
                }

                // A filter of any other kind keeps its priority but is stored nowhere, so
                // GetFilter never returns it.
                var specificSubSourceTypes = filter as InboxSpecificSubSourceFilter;
                if (specificSubSourceTypes != null)
                {
                    _specificSubSourceTypes.Add(specificSubSourceTypes.SubSource, specificSubSourceTypes);
                }
            }
        }

        public bool IsItemInThisGroup(InboxInnerModelBase model)
        {
            var filter = GetFilter(model);

            return filter != null && filter.IsValidModel(model);
        }

        /// <summary>
        /// Returns -1, the same value the group builder treats as unassigned, when no filter
        /// accepts the item.
        /// </summary>
        public int GetPriorityForItem(InboxInnerModelBase model)
        {
            var filter = GetFilter(model);

            if (filter != null && filter.IsValidModel(model))
            {
                return filter.Priority;
            }

            return -1;
        }

        private InboxFilterBase GetFilter(InboxInnerModelBase model)
        {
            // XHunt models are matched only by sub-source, bonus models only by bonus type and
            // coupon models only by coupon type; a miss in that map returns null without trying
            // the data-source map, which serves every other model type.
            var xHuntModel = model as InboxXHuntInnerModel;
            if (xHuntModel != null)
            {
                InboxSpecificSubSourceFilter subFilter;
                if (_specificSubSourceTypes.TryGetValue(xHuntModel.DataSubSourceType, out subFilter))
                {
                    return subFilter;
                }
                
                return null;
            }

            var bonusModel = model as InboxBonusInnerModel;
            if (bonusModel != null)
            {
                InboxBonusFilter filter;
                if (_bonusFilters.TryGetValue(bonusModel.BonusType, out filter))
                {
                    return filter;
                }
                
                return null;
            }

            var couponModel = model as InboxCouponInnerModel;
            if (couponModel != null)
            {
                InboxCouponFilter filter;
                if (_couponFilters.TryGetValue(couponModel.TypeId, out filter))
                {
                    return filter;
                }
                
                return null;
            }

            InboxSpecificSourceFilter sourceFilter;
            if (_specificSourceTypes.TryGetValue(model.DataSourceType, out sourceFilter))
            {
                return sourceFilter;
            }

            return null;
        }
    }
}
