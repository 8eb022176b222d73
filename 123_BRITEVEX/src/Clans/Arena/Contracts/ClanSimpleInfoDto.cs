/*
 * Turns a clan's id, name and logo into a payload dictionary, nesting the dictionary from
 * ClanSimpleInfoLogoDto.Serialize; ClansListInfoResponseDto serializes an array of these.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class ClanSimpleInfoDto : IFastSerializable
    {
        public IDictionary<string, object> Serialize()
        {
            // A null ClanInfoLogo throws here.
            return new Dictionary<string, object>()
            {
                {"ClanId", ClanId},
                {"ClanName", ClanName},
                {
                    "ClanInfoLogo", 
                    ClanInfoLogo.Serialize()
                },
            };
        }

        public string ClanId;
        public string ClanName;
        public ClanSimpleInfoLogoDto ClanInfoLogo;
    }
}
