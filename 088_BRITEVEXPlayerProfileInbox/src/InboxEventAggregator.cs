/*
 * Shares two inbox callbacks, preset to no-ops so they can be invoked before anyone subscribes.
 */
using System;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;

namespace BRITEVEX.PlayerProfile.Inbox
{
    public class InboxEventAggregator
    {
        public Action InboxClosed = () => { };
        public Action<InboxInnerModelBase> GiftCollected = b => { };
    }
}
