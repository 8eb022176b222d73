/*
 * Turns three logo URLs, for big, medium and small sizes, into a payload dictionary keyed by field
 * name; null URLs are stored as null values.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class ClanLogoInfoDto : IFastSerializable
    {
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                {"BigLogoUrl", BigLogoUrl},
                {"MediumLogoUrl", MediumLogoUrl},
                {"SmallLogoUrl", SmallLogoUrl},
            };
        }

        public string BigLogoUrl;
        public string MediumLogoUrl;
        public string SmallLogoUrl;
    }
}
