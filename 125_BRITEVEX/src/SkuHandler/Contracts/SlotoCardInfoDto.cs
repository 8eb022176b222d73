/*
 * Reads one card package's info from a dictionary: the scalar fields come by their names, then
 * CardTypes comes from an array of nested dictionaries, each turned into a CardType.
 */
using System.Collections.Generic;
using EventBus.Events;
using EventBus.Events.Data;

namespace BRITEVEX.SkuHandler.Contracts
{
    public class SlotoCardInfoDto: IFastDeserializable
    {
        public string PackageId;
        public int Rareness;
        public int Count;
        public CardType[] CardTypes;

        public void Deserialize(IDictionary<string, object> data)
        {
            PackageId = (string) data[nameof(PackageId)];
            Rareness = (int) data[nameof(Rareness)];
            Count = (int)data[nameof(Count)];

            // The value must itself be an IDictionary<string, object>[]; an empty array gives an
            // empty CardTypes, and element order is kept.
            var unprocessedCardTypes = (IDictionary<string, object>[]) data[nameof(CardTypes)];
            CardTypes = new CardType[unprocessedCardTypes.Length];

            for (var i = 0; i < unprocessedCardTypes.Length; i++)
            {
                var cardType = new CardType();
                cardType.Deserialize(unprocessedCardTypes[i]);
                CardTypes[i] = cardType;
            }
        }
    }
}
