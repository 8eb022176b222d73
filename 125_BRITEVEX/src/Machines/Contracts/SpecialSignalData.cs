/*
 * Reads the userId string from an event dictionary; a missing key throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts
{
    public class SpecialSignalData : IFastDeserializable
    {
        public string userId;

        public void Deserialize(IDictionary<string, object> data)
        {
            userId = (string)data["userId"];
        }
    }
}
