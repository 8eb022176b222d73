/*
 * Reads which mascot view finished and whether it finished with an error; a missing key or a
 * non-bool flag throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class MascotCompletedDto : IFastDeserializable
    {
        public void Deserialize(IDictionary<string, object> data)
        {
            ViewType = (string)data["ViewType"];
            WithError = (bool)data["WithError"];
        }

        public string ViewType;
        public bool WithError;
    }
}
