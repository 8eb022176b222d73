/*
 * Reads a list of clan ids; the payload value must be a string array, and a null value passes
 * through.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class ClansListInfoRequestArg : IFastDeserializable
    {
        public void Deserialize(IDictionary<string, object> data)
        {
            ClanIds = (string[]) data["ClanIds"];
        }

        public string[] ClanIds;
    }
}
