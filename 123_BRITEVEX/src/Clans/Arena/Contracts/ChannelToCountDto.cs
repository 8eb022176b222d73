/*
 * Reads a channel name and its unread count from an event payload dictionary.
 */
using System;
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class ChannelToCountDto : IFastDeserializable
    {
        public void Deserialize(IDictionary<string, object> data)
        {
            Channel = (string)data["Channel"];
            // Unboxing needs a boxed Int32 exactly; a boxed long throws.
            UnreadCount = (Int32)data["UnreadCount"];
        }

        public string Channel;
        public int UnreadCount;
    }
}
