/*
 * Matches the publish payload field for field: a trigger type plus the affected cards,
 * round-tripped through a dictionary that holds the cards as an array of nested dictionaries.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.Contracts
{
    public class CardReceiveInfoSubscribeData : IFastSerializable, IFastDeserializable
    {
        public string TriggerType;

        public AffectedCard[] AffectedCards;

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            { "TriggerType", TriggerType },
            {
                "AffectedCards",
                AffectedCards.Select(f => (IDictionary<string, object>)f.Serialize()).ToArray()
            },
        };

        /// <summary>
        /// Sizes the result array to the incoming length and deserializes each entry into a new
        /// AffectedCard at the same index. A missing key or a null card array throws.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data)
        {
            TriggerType = (string)data["TriggerType"];
            var affectedCards = (IDictionary<string, object>[])data["AffectedCards"];
            AffectedCards = new AffectedCard[affectedCards.Length];
            for (int i = 0; i < affectedCards.Length; i++)
            {
                var card = new AffectedCard();
                card.Deserialize(affectedCards[i]);
                AffectedCards[i] = card;
            }
        }
    }
}
