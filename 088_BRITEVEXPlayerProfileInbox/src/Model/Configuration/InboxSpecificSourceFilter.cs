/*
 * Accepts an inbox item when its data source equals the one given at construction;
 * InboxGroupConfiguration files it under that source.
 */
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;

namespace BRITEVEX.PlayerProfile.Inbox.Model.Configuration
{
    public class InboxSpecificSourceFilter : InboxFilterBase
    {
        public InboxItemDataSourceType Source;

        public InboxSpecificSourceFilter(InboxItemDataSourceType source)
        {
            Source = source;
        }

        public override bool IsValidModel(InboxInnerModelBase model)
        {
            return model.DataSourceType == Source;
        }
    }
}
