/*
 * Turns big, medium and small logo URLs into a payload dictionary with the same keys as
 * ClanLogoInfoDto, used as the nested logo of ClanSimpleInfoDto.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class ClanSimpleInfoLogoDto : IFastSerializable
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
