/*
 * Reads a card's Type and Rareness from a dictionary; a missing key throws, and Rareness must be
 * boxed as an int exactly.
 */
using System.Collections.Generic;
using EventBus.Events;
using EventBus.Events.Data;

namespace BRITEVEX.SkuHandler.Contracts
{
    public class CardType: IFastDeserializable
    {
        public string Type;
        public int Rareness;
        
        public void Deserialize(IDictionary<string, object> data)
        {
            Type = (string)data[nameof(Type)];
            Rareness = (int)data[nameof(Rareness)];
        }
    }
}
