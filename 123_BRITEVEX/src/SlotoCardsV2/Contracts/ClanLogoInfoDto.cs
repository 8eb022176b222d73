/*
 * Reads three logo addresses of different sizes from a dictionary. Each key must exist, but a null
 * value is accepted, since casting null to string succeeds.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.Contracts
{
    public class ClanLogoInfoDto : IFastDeserializable
    {
        public string BigLogoUrl;
        public string MediumLogoUrl;
        public string SmallLogoUrl;

        public void Deserialize(IDictionary<string, object> data)
        {
            BigLogoUrl = (string)data["BigLogoUrl"];
            MediumLogoUrl = (string)data["MediumLogoUrl"];
            SmallLogoUrl = (string)data["SmallLogoUrl"];
        }
    }
}
