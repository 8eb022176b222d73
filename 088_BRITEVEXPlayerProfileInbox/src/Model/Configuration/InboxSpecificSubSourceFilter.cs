/*
 * Accepts an inbox item when its data sub-source equals the one given at construction;
 * InboxGroupConfiguration uses it to match XHunt items.
 */
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;

namespace BRITEVEX.PlayerProfile.Inbox.Model.Configuration
{
    public class InboxSpecificSubSourceFilter : InboxFilterBase
    {
        public InboxItemDataSubSourceType SubSource;

        public InboxSpecificSubSourceFilter(InboxItemDataSubSourceType subSource)
        {
            SubSource = subSource;
        }

        public override bool IsValidModel(InboxInnerModelBase model)
        {
            return model.DataSubSourceType == SubSource;
        }
    }
}
