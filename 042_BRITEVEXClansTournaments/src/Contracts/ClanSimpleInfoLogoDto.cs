/*
 * Logo URLs of a clan in the short clan info, read by field name from the dictionary. It uses the
 * same keys and casts as ClanLogoInfoDto.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansTournaments.Contracts
{
    public class ClanSimpleInfoLogoDto : IFastDeserializable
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
