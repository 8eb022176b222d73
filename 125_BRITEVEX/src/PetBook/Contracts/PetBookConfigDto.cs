/*
 * Reads one book component's Name from a payload dictionary; the value must be a string.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.PetBook.Contracts
{
    public class PetBookConfigDto : IFastDeserializable
    {
        public string Name;

        public void Deserialize(IDictionary<string, object> data)
        {
            Name = (string) data["Name"];
        }
    }
}
