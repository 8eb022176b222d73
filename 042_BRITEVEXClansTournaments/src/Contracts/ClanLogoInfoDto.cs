/*
 * Reads the big, medium and small logo URLs from a dictionary, using each field name as its key.
 * Every key must be present and hold a string or null.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansTournaments.Contracts
{
    public class ClanLogoInfoDto : IFastDeserializable
    {
        public string BigLogoUrl;
        public string MediumLogoUrl;
        public string SmallLogoUrl;

        public void Deserialize(IDictionary<string, object> data)
        {
            BigLogoUrl = (string) data[nameof(BigLogoUrl)];
            MediumLogoUrl = (string) data[nameof(MediumLogoUrl)];
            SmallLogoUrl = (string) data[nameof(SmallLogoUrl)];
        }
    }
}
