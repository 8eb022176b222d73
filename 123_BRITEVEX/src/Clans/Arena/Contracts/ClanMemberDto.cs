/*
 * Turns one member's id, name and avatar into a payload dictionary; ClanInfoResponseDto calls it
 * once per member to build its ClanMembers array.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class ClanMemberDto : IFastSerializable
    {
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                {"UserId", UserId},
                {"UserName", UserName},
                {"UserAvatar", UserAvatar},
            };
        }

        public string UserId;
        public string UserName;
        public string UserAvatar;
    }
}
