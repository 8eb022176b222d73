/*
 * Serializes a list of pet book components: each component becomes a one-key dictionary holding
 * its name, and these are gathered into an array under "BookComponents".
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoHeroes.Contracts
{
    public class PetBookConfigDto : IFastSerializable
    {
        public string Name;

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>()
        {
            { "Name", Name }
        };
    }

    public class PetBookConfigsDto : IFastSerializable
    {
        public PetBookConfigDto[] BookComponents;

        /// <summary>
        /// A null BookComponents array throws at Select, and so does a null element when its
        /// Serialize is called.
        /// </summary>
        public IDictionary<string, object> Serialize() => new Dictionary<string, object>()
        {
            { "BookComponents", BookComponents.Select(f => f.Serialize()).ToArray() }
        };
    }
}
