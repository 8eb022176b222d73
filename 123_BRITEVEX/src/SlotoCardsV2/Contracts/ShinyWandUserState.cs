/*
 * Holds an amount, an expiration value and a status code, round-tripped through a dictionary that
 * uses the same keys in both directions.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.Contracts
{
    public class ShinyWandUserState : IFastDeserializable, IFastSerializable
    {
        public int Amount;
        public double Expiration;
        public int Status;

        public void Deserialize(IDictionary<string, object> data)
        {
            Amount = (int)data["Amount"];
            // Expiration must arrive as a boxed double. A boxed int or long here makes the cast
            // throw.
            Expiration = (double)data["Expiration"];
            Status = (int)data["Status"];
        }

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            { "Amount", Amount },
            { "Expiration", Expiration },
            { "Status", Status },
        };
    }
}
