/*
 * Two-way payload for an emoji event: Deserialize fills the three fields from a dictionary, and
 * Serialize writes them back under the same keys.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.SocialLift.Contracts
{
    public class EmojiReceivedDto : IFastDeserializable, IFastSerializable
    {
        public string UserId;

        public string Url;

        public int DisplayPeriodMs;

        public void Deserialize(IDictionary<string, object> data)
        {
            UserId = (string) data[nameof(UserId)];
            Url = (string) data[nameof(Url)];
            DisplayPeriodMs = (int) data[nameof(DisplayPeriodMs)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(UserId), UserId},
                {nameof(Url), Url},
                {nameof(DisplayPeriodMs), DisplayPeriodMs}
            };
        }
    }
}
