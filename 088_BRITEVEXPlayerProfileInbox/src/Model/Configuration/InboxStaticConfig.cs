/*
 * Holds the group configurations that InboxGroupsModelBuilder walks in order; earlier entries
 * claim items first.
 */
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.Group;

namespace BRITEVEX.PlayerProfile.Inbox.Model.Configuration
{
    public class InboxStaticConfig
    {
        public static InboxGroupConfiguration[] AllGroupsConfiguration;
    }
}
