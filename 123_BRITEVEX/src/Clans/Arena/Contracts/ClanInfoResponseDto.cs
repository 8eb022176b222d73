/*
 * Turns a clan's id, logo and members into a payload dictionary, nesting the logo's dictionary and
 * an array of one dictionary per member.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class ClanInfoResponseDto : IFastSerializable
    {
        public IDictionary<string, object> Serialize()
        {
            // ClanInfoLogo and ClanMembers must be set before calling, since a null logo or member
            // array throws NullReferenceException.
            return new Dictionary<string, object>()
            {
                {"ClanId", ClanId},
                {
                    "ClanInfoLogo", 
                    ClanInfoLogo.Serialize()
                },
                {
                    "ClanMembers", 
                    ClanMembers
                        .Select(f => f.Serialize())
                        .ToArray()
                },
            };
        }

        public string ClanId;
        public ClanLogoInfoDto ClanInfoLogo;
        public ClanMemberDto[] ClanMembers;
    }
}
