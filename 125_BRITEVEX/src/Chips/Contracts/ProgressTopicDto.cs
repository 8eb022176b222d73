/*
 * Reads the topic named by a subscribe or unsubscribe request; a missing "Topic" entry throws on
 * lookup.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Chips.Contracts
{
        public class ProgressTopicDto : IFastDeserializable
        {
                public void Deserialize(IDictionary<string, object> data)
                {
                        Topic = (string)data[nameof(Topic)];
                }

                public string Topic;
        }
}
